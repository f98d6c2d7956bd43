using UnityEngine;




/// <summary>
/// Registers the app with OneSignal at start; opened notifications are received but not acted on.
/// </summary>
public class bildirimatma : MonoBehaviour
{
    private static OneSignal.NotificationOpened dn;

    void Start()
    {
        // Call OneSignal.StartInit when you want your app to register with APNs and FCM.
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
            .HandleNotificationOpened(HandleNotificationOpened).EndInit();



    }
    private static void  HandleNotificationOpened(OSNotificationOpenedResult result)
    {

    }
}
