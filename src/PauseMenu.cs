/*
 * Runs the in-game pause screen. pauseOn is flipped by Escape, PauseButton and Resume, and Update
 * applies it every frame by swapping the RCC and pause canvases and setting Time.timeScale to 0 or
 * 1. Restart and ReturnMenu set time back to 1 before loading a scene, and in DriftArena they add
 * the drift earnings to Money once the run is over. Control matches the menu's version and saves
 * to the same ControlType key.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour 
{

	public Canvas pauseCanvas;
	public Canvas RCCCanvas;
	public GameObject gear;
	public GameObject handbrake;

	public bool pauseOn; // true or false
	bool isGameOver;
	GameObject playerCar;


	CarDrifting driftingScript;

	private RCC_Settings RCCSettings { get { return RCC_Settings.Instance; } }

	public GameObject loadingScreen;

	public Toggle musicToggle;
	public Toggle soundToggle;
	public AudioSource music;
	public Button tiltControl;
	public Button steeringWheelControl;
	public Button buttonControl;
	public Sprite[] controlSprites;



	void Start ()
	{
		pauseOn = false;
		playerCar = GameObject.FindGameObjectWithTag("Player");
		// Needs a CarDrifting component on the Player-tagged car in every scene, since Update
		// reads isGameOver from it each frame.
		driftingScript = playerCar.GetComponent<CarDrifting>();
		Control(PlayerPrefs.GetString("ControlType"));

		if(Application.loadedLevelName == "DriftArena")
		{
			gear.SetActive(false);
			// In DriftArena the gear control is hidden and the handbrake takes its place on
			// screen.
			handbrake.transform.position = gear.transform.position;
		}

		music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();

	}
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape toggles, so a second press resumes just like Resume.
			pauseOn = !pauseOn;
		}

		isGameOver = playerCar.GetComponent<CarDrifting>().isGameOver;

		if(pauseOn)
		{
			RCCCanvas.gameObject.SetActive(false);
			pauseCanvas.gameObject.SetActive(true);

			// Time.timeScale is global and persists across scene loads, which is why Restart and
			// ReturnMenu set it back to 1 first.
			Time.timeScale = 0; //zaman1 durdur
		}
		else if(!pauseOn)
		{
			Time.timeScale = 1;//zaman1 devam et
			RCCCanvas.gameObject.SetActive(true);
			pauseCanvas.gameObject.SetActive(false);
			if(Application.loadedLevelName == "DriftArena")
			{
				// Called on every unpaused frame in DriftArena, not only when resuming.
				playerCar.GetComponent<CarDrifting>().GetLanguage();
			}
		
		}
	}

	public void Music(){
		
		if (musicToggle.isOn) {
			music.Pause();
		} else {
			music.Play();
		}
	}
	
	public void Sound()
	{
		if (soundToggle.isOn) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
	}
	
	public void PauseButton()
	{
		pauseOn = true;
	}

	public void Resume() 
	{
		pauseOn = false;
		if(Application.loadedLevelName == "DriftArena")
		{
			playerCar.GetComponent<CarDrifting>().GetLanguage();
		}
	}

	public void Restart()
	{
		Time.timeScale = 1;
		if(Application.loadedLevelName == "DriftArena" && isGameOver == true)
		{
			// Earnings are added only when the DriftArena run has ended; leaving mid-run adds
			// nothing.
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + driftingScript.earnedMoney);
		}
		loadingScreen.SetActive(true);
		pauseOn = false;
		isGameOver = false;
		SceneManager.LoadScene(Application.loadedLevelName);
	}
	public void ReturnMenu()
	{
		Time.timeScale = 1;
		if(Application.loadedLevelName == "DriftArena" && isGameOver == true)
		{
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + driftingScript.earnedMoney);
		}
		loadingScreen.SetActive(true);
		pauseOn = false;
		isGameOver = false;
		ReklamScript.BannerGizle ();
		SceneManager.LoadScene("Garage");
	}

	public void Advertisement()
	{
		Application.OpenURL("https://store.example/apps/more-games");
	}

	public void RateUs()
	{
		Application.OpenURL("https://store.example/apps/car-driving-simulator");
	}
	public void Facebook()
	{	
		Application.OpenURL("https://social.example/car-driving-game");
	}

	public void Control(string controlType)
	{
		if(controlType == "Steering Wheel")
		{
			RCCSettings.useAccelerometerForSteering = false;
			RCCSettings.useSteeringWheelForSteering = true;
			steeringWheelControl.image.sprite = controlSprites[3];
			tiltControl.image.sprite = controlSprites[0];
			buttonControl.image.sprite = controlSprites[4];
		}
		else if(controlType == "Buttons")
		{
			RCCSettings.useAccelerometerForSteering = false;
			RCCSettings.useSteeringWheelForSteering = false ;
			buttonControl.image.sprite = controlSprites[5];
			steeringWheelControl.image.sprite = controlSprites[2];
			tiltControl.image.sprite = controlSprites[0];
		}
		else if(controlType == "Tilt")
		{
			RCCSettings.useAccelerometerForSteering = true;
			RCCSettings.useSteeringWheelForSteering = false ;
			tiltControl.image.sprite = controlSprites[1];
			steeringWheelControl.image.sprite = controlSprites[2];
			buttonControl.image.sprite = controlSprites[4];
		}
		PlayerPrefs.SetString("ControlType", controlType);
	}
}
