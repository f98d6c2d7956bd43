/*
 * Plays a rewarded video when a button calls Reklamıaç. When the video is finished, the handler
 * adds 5000 to the saved "Money", disables and stops animating the button, and restarts the
 * cooldown kept by the persistent unityAdsTimer object. A skipped or failed video only logs a
 * message.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Unityads : MonoBehaviour {
    public string zoneId;

    public int rewardQty = 250;

    public Button showVideoButton;
    public unityAdsTimer script;
    public Animation buttonAnim;

    void Start()
    {
        // The timer object is found by name, and it survives scene loads, so its internet flag and
        // timer carry over from earlier scenes.
        script = GameObject.Find("UnityAdsTimer").GetComponent<unityAdsTimer>();
        buttonAnim = showVideoButton.GetComponent<Animation>();
        
        // In "DriftArena" the button starts disabled when the connection check has not reported a
        // connection.
        if (Application.loadedLevelName == "DriftArena" && script.internet == false)
        {
            showVideoButton.interactable = false;
        }
    }

    public void Reklamıaç()
    {

        // An empty zone ID is turned into null, so Show receives null rather than an empty string.
        if (string.IsNullOrEmpty(zoneId)) zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        Advertisement.Show(zoneId,options);
    }

    private void HandleShowResult(ShowResult result)
    {

        switch (result)
        {

            case ShowResult.Finished:
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 5000);
                showVideoButton.interactable = false;
                buttonAnim.Stop(); 
                // Setting the shared timer to 0 makes unityAdsTimer count up again to 300 seconds
                // before it re-enables the button in the garage.
                script.timer = 0;
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;

        }

    }

}
