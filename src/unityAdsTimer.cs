/*
 * Keeps one instance alive across scenes and meters the cooldown of the rewarded-video button
 * named "Button_WatchVideo". After a web request succeeds, Update adds frame time to timer until
 * it passes 300 seconds. In "Garage" it adds time only while the button is disabled. Once timer is
 * past 300, it enables and animates the button in the garage. Unityads resets timer to 0 after a
 * finished video, and the value is saved to "UnityAdsTimer" on quit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class unityAdsTimer : MonoBehaviour {
	
	public float timer;
	public Button showVideoButton;
	public Animation buttonAnim;
	private WWW internetConnection;
	public bool internet = false;
	/// <summary>
	/// Static reference to the first instance, which is the copy that is kept.
	/// </summary>
	private static unityAdsTimer instance = null;

    void Awake ()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		}
		else if(this != instance)
		{
			// The return stops the duplicate from starting a second connection check.
			Destroy(gameObject);
			return;
		}

		// The check runs as a coroutine, so internet can still be false when Start runs. The
		// button then stays disabled until Update or the next garage load sees the flag set.
		StartCoroutine ("CheckInternet");
	}

	IEnumerator CheckInternet()
	{
		internetConnection = new WWW ("http://google.com");
		yield return internetConnection;
		// Any error leaves internet false, and the check runs only once for the kept instance.
		if (internetConnection.error == null) {
			internet = true;
		}
	}

	void Start () {

		if(PlayerPrefs.HasKey ("UnityAdsTimer"))
		{
			timer = PlayerPrefs.GetFloat("UnityAdsTimer", timer);
		}
		else
		{
			// With no saved value, starting at 301 lets a new player watch a video at once.
			timer = 301;
		}

		showVideoButton = GameObject.Find ("Button_WatchVideo").GetComponent<Button> ();
		buttonAnim = showVideoButton.GetComponent<Animation> ();

		if(internet == true)
		{

			if(timer < 300)
			{

				showVideoButton.interactable = false;
				buttonAnim.Stop();
			}
			else
			{	
				showVideoButton.interactable = true;
				buttonAnim.Play();
			}
		
		}
		else{
			showVideoButton.interactable = false;
			buttonAnim.Stop();
		}
		
	}

	/// <summary>
	/// The button is looked up again on every "Garage" load, because each load of that scene brings
	/// its own button.
	/// </summary>
	void OnLevelWasLoaded(){
		
		if(Application.loadedLevelName == "Garage")
		{
			showVideoButton = GameObject.Find ("Button_WatchVideo").GetComponent<Button> ();
			buttonAnim = showVideoButton.GetComponent<Animation> ();

			if(internet == true)
			{
				
				if(timer < 300)
				{
					
					showVideoButton.interactable = false;
					buttonAnim.Stop();
				}
				else
				{	
					showVideoButton.interactable = true;
					buttonAnim.Play();
				}
				
			}
			else{
				showVideoButton.interactable = false;
				buttonAnim.Stop();
			}
		}
		
		
	}
	
	void Update () {

		if (internet == true) {
			
			// Once a frame carries timer past 300, the else branch enables the button in the
			// garage from then on.
			if(timer <= 300)
			{
				if(Application.loadedLevelName == "Garage" )
				{
					if(showVideoButton.interactable == false)
					{
						timer += Time.deltaTime;
					}
				}
				else
				{
					timer += Time.deltaTime;
				}
			}
			else
			{
				if(Application.loadedLevelName == "Garage" )
				{
					showVideoButton.interactable = true;
					buttonAnim.Play();
				}
			}
		}
	}

	void OnApplicationQuit()
	{
		// The timer is saved only when connected, so an offline session leaves the stored value
		// unchanged.
		if (internet == true) {
			PlayerPrefs.SetFloat ("UnityAdsTimer", timer);
		}
	}
	
}
