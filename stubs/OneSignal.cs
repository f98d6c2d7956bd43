// Stand-in for the OneSignal push SDK (not the real one): registration is printed, nothing is sent.
using UnityEngine;

public class OSNotificationOpenedResult { }

public static class OneSignal
{
	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public class Builder
	{
		internal string appId;
		internal NotificationOpened opened;

		public Builder HandleNotificationOpened(NotificationOpened handler)
		{
			opened = handler;
			return this;
		}
		public void EndInit() { Debug.Log("OneSignal: registered app " + appId); }
	}

	public static Builder StartInit(string appId) { return new Builder { appId = appId }; }
}
