/*
 * Drives a main-menu scene. Three public flags (menuOn, garageOn, customizeOn) decide which panel
 * header Update shows and which anchor transform the shared sceneCamera eases toward every frame.
 * UI button handlers flip those flags and show or hide panels. Player choices are kept in
 * PlayerPrefs under keys such as Gear, Units, ControlType, QualityLevel, idSpoiler and
 * CheckPointMode, and Awake restores the gear, units and control widgets from them before Start
 * runs. Garage and customize actions work on carSelectSystem.cars[currentCar], so carSelectSystem
 * must be set in Start first. Back, reached from a button or the Escape key, unwinds one state or
 * panel per call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;


public class MenuScript : MonoBehaviour 
{
	//REFERENCES
	CarSelectSystem carSelectSystem;

	//CAMERA PART
	public GameObject sceneCamera;
	public Transform garageCameraTransform;
	public Transform firstCamTransform;
	public Transform customizeCamTransform;
	public Transform wheelSmokeTransform;
	public Animator cameraAnimator;

	//VARIABLES
	public bool garageOn;
	public bool menuOn;
	public bool customizeOn;
	public bool smokeOn;
	/// <summary>
	/// Velocity state for Vector3.SmoothDamp, shared by all three camera targets in Update, so when
	/// the target changes the camera carries its current speed into the new move instead of
	/// starting from rest.
	/// </summary>
	private Vector3 vel;//ref değiken için


	#region UI ELEMENTS VARIABLES
	[Header("UI Elements")]

	public GameObject garageMenu;
	public GameObject buttons;
	public GameObject colors;
	public GameObject optionsMenu;
	public GameObject infoMenu;
	public GameObject gameModeMenu;
	public GameObject mapSelectMenu;
	public Button selectButton;
	public Button customizeButton;
	public Text panelHeaderText;
	public Text KMHChangerText;
	public GameObject arrowButtons;
	public GameObject customizeMenu;
	public GameObject selectSpoilerButton;
	public GameObject wheelSmokeButton;
	public GameObject saveButton;
	public Transform wheelSmokeButtonTransform;
	public Transform selectSpoilerButtonTransform;
	public GameObject palette;
	#endregion

	bool isFreeMode;
	bool isCheckpointMode;
	/// <summary>
	/// isTrafficMode is read by OpenScene to choose the traffic variant of a map; Start and Back
	/// from the map-select panel reset all three flags to false.
	/// </summary>
	bool isTrafficMode;
	public GameObject dailyRewardPanel;
	public GameObject dailyRewardButton;
	public GameObject insufficientMoneyText;

	public GameObject advertisementPanel;

	public Toggle musicToggle;
	public Toggle soundToggle;
	public AudioSource music;
	public Button tiltControl;
	public Button steeringWheelControl;
	public Button buttonControl;
	/// <summary>
	/// Needs six sprites, two per control: 0/1 for tilt, 2/3 for steering wheel, 4/5 for buttons,
	/// with the odd index on the chosen control and the even index on the others; Control indexes
	/// up to 5, so a shorter array throws.
	/// </summary>
	public Sprite[] controlSprites;
	public Slider gearChangerSlider;

	private RCC_Settings RCCSettings { get { return RCC_Settings.Instance; } }//Singleton.


	/// <summary>
	/// Scratch value used only by KMHChanger to flip between the two unit settings.
	/// </summary>
	private int i;


	void Awake()
	{
		// GetInt returns 0 for a missing key, so a first run shows the slider at 0; any stored
		// value other than 0 puts it at 1.
		if(PlayerPrefs.GetInt("Gear") == 0)
		{
			gearChangerSlider.value = 0;
		}
		else
		{
			gearChangerSlider.value = 1;
		}
		// Any Units value other than MPH, including none stored, shows the KMH label.
		if(PlayerPrefs.GetString("Units") == "MPH")
		{
			KMHChangerText.text = "MPH";
		}
		else
		{
			KMHChangerText.text = "KMH";
		}
		// Reapplies the saved control scheme; a missing value matches none of the three names, so
		// no setting or sprite changes and that same value is written back.
		Control(PlayerPrefs.GetString("ControlType"));
	}


	void Start () 
	{
		isTrafficMode = false;
		isCheckpointMode = false;
		isFreeMode = false;

		SetInitialReferences();

		// Placing the camera directly avoids an initial SmoothDamp glide from wherever it sat in
		// the scene.
		sceneCamera.transform.position = firstCamTransform.position;//camera first place


		// Must be on the same GameObject; Garage, Customize, Back and the save and smoke methods
		// all dereference it.
		carSelectSystem = GetComponent<CarSelectSystem>();




		// Cleared on each menu load so checkpoint mode reaches ModeDetector in the next scene only
		// if CheckpointMode is chosen again.
		PlayerPrefs.SetInt("CheckPointMode", 0);

		// Replaces any inspector-assigned source with the one on the object tagged Music; Music()
		// pauses and plays this one.
		music = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>(); // muzik folderı
	}

	/// paneller
	void SetInitialReferences()
	{
		optionsMenu.SetActive(false);
		infoMenu.SetActive(false);
		garageMenu.SetActive(false);

	}



	void Update ()
	{

			//Garage ON - PANEL DESIGN
			if(garageOn && !menuOn && !customizeOn)
			{
			// Each block needs exactly one of the three state flags; if two are set at once none
			// of them runs and the camera stays put. TR and ALM pick their own header and any
			// other Language value takes the last branch.
			if (PlayerPrefs.GetString ("Language") == "TR") {
				panelHeaderText.text = "Garaj";
			} else  if(PlayerPrefs.GetString ("Language") == "ALM"){
				panelHeaderText.text = "Garage";
			} else {
				panelHeaderText.text = "Garage";
			}



				// Turning the animator off leaves only the SmoothDamp and Slerp below moving the
				// camera; nothing in this class turns it back on.
				cameraAnimator.enabled = false;
				// SmoothDamp with a 0.3 s smooth time approaches the target over roughly that
				// time. Slerp by deltaTime*2 closes a fixed fraction of the remaining angle each
				// frame, about 3% at 60 fps, so rotation eases out and depends on frame rate.
				sceneCamera.transform.position = Vector3.SmoothDamp(sceneCamera.transform.position, garageCameraTransform.position, ref vel, 0.3f);
				sceneCamera.transform.rotation = Quaternion.Slerp (sceneCamera.transform.rotation, garageCameraTransform.rotation, Time.deltaTime * 2);
				
			}

		//First Menu ON (Car Driving Simulator) - PANEL DESIGN
			if(menuOn && !garageOn && !customizeOn)
			{
				// The title is written only when no overlay panel is open, so the Options, Credits
				// or daily reward headers are not overwritten every frame.
				if(!optionsMenu.activeInHierarchy && !infoMenu.activeInHierarchy && !dailyRewardPanel.activeInHierarchy)
					{
				if (PlayerPrefs.GetString ("Language") == "TR") {
						panelHeaderText.text = "Araba Sevdası";
				} else if(PlayerPrefs.GetString ("Language") == "ALM"){
						panelHeaderText.text = "Car Driving Simulator 2017";
				} else {
						panelHeaderText.text = "Car Driving Simulator 2017";
				}
					}

				sceneCamera.transform.position = Vector3.SmoothDamp(sceneCamera.transform.position, firstCamTransform.position, ref vel, 0.3f);
				sceneCamera.transform.rotation = Quaternion.Slerp (sceneCamera.transform.rotation, firstCamTransform.rotation, Time.deltaTime * 2);
				
			}

			//Customize On - PANEL DESIGN
			if(customizeOn && !menuOn && !garageOn)
			{
			if (PlayerPrefs.GetString ("Language") == "TR") {
				panelHeaderText.text = "Özelleştir";
			} else if (PlayerPrefs.GetString ("Language") == "ALM") {
				panelHeaderText.text = "Anpassen";
				} else {
				panelHeaderText.text = "Customize";
			}

				// smokeOn, set by ShowSmokeColor, swaps the target to the wheel-smoke view.
				// Customize uses deltaTime*3, so rotation settles faster here than in the other
				// two states.
				if(!smokeOn)
				{
					sceneCamera.transform.position = Vector3.SmoothDamp(sceneCamera.transform.position, customizeCamTransform.position, ref vel, 0.3f);
					sceneCamera.transform.rotation = Quaternion.Slerp (sceneCamera.transform.rotation, customizeCamTransform.rotation, Time.deltaTime * 3);

				}
				else
				{
					sceneCamera.transform.position = Vector3.SmoothDamp(sceneCamera.transform.position, wheelSmokeTransform.position, ref vel, 0.3f);
					sceneCamera.transform.rotation = Quaternion.Slerp (sceneCamera.transform.rotation, wheelSmokeTransform.rotation, Time.deltaTime * 3);
					
				}

				
			}


		// Back runs before the reward check, so one Escape press can both unwind a state and close
		// the reward panel.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Back ();
			if(dailyRewardPanel.activeInHierarchy)
			{
				dailyRewardPanel.SetActive (false);
				buttons.SetActive (true);
				dailyRewardButton.SetActive (true);
				DailyRewardHeaderText ("Off");
			}
		}
	}


	public void Facebook()
	{
		Application.OpenURL("https://social.example/car-driving-game");
	}

	public void DailyRewardHeaderText(string text)
	{
		// Any argument other than the exact string On restores the main-menu title.
		if(text == "On"){
			if (PlayerPrefs.GetString ("Language") == "TR") {
				panelHeaderText.text = "Günlük Ödül";
			} else if (PlayerPrefs.GetString ("Language") == "ALM") {
				panelHeaderText.text = "Tägliche Belohnung";
			} else {
				panelHeaderText.text = "Daily Reward";
			}
		} else{
			if (PlayerPrefs.GetString ("Language") == "TR") {
				panelHeaderText.text = "Araba Sevdası";
			} else if (PlayerPrefs.GetString ("Language") == "ALM") {
				panelHeaderText.text = "Car Driving Simulator 2017";
			} else {
				panelHeaderText.text = "Car Driving Simulator 2017";
			}
		}
	
	}


	////return main menu buttons
	public void Drive()
	{
		buttons.SetActive(false); // Drive Credits Options // Gage Buttons Active False Edildi
		gameModeMenu.SetActive(true); // normal tdm ve drift mode
	}

	public void FreeMode(){
		isFreeMode = true;
	}

	public void TrafficMode(){
		// Read by OpenScene to pick the With Traffic variant of a map; Back from the map-select
		// panel clears it.
		isTrafficMode = true;
	}

	public void CheckpointMode(){
		// Stored in PlayerPrefs because the choice must survive the scene load; ModeDetector reads
		// it in the City scene.
		PlayerPrefs.SetInt ("CheckPointMode", 1);
		isCheckpointMode = true;
	}

	public void DriftMode(){
		// Loads the drift scene directly, without map selection or the mode flags.
		SceneManager.LoadScene ("DriftArena");
	}

	public void Garage()
	{
		garageOn = true;// garaj aktif edilip
		menuOn = false; // daha sonra ana menunun butonları kapatılıyor

		garageMenu.SetActive(true);//garaja geçtigimizde artık car drive simulator 2017 gözükmiyor
		buttons.SetActive(false); //Garage butonlarına basıldığında bütün ana menü butonları kapatılıyor
		// Syncs the selector with the saved car; SelectedCar is 0 when it was never stored.
		carSelectSystem.currentCar = PlayerPrefs.GetInt("SelectedCar");
	}

	public void Options()
	{
		buttons.SetActive(false);
		optionsMenu.SetActive(true);
		if (PlayerPrefs.GetString ("Language") == "TR") {
			panelHeaderText.text = "Ayarlar";
		} else if (PlayerPrefs.GetString ("Language") == "ALM") {
			panelHeaderText.text = "Einstellungen";
		} else {
			panelHeaderText.text = "Settings";
		}
	}

	public void Music(){

		// The toggle's on state means muted: on pauses the music source and off calls Play on it.
		if (musicToggle.isOn) {
			music.Pause();
		} else {
			music.Play();
		}
	}

	public void Sound()
	{
		if (soundToggle.isOn) {
			// AudioListener.pause pauses audio globally through the listener, not only this menu's
			// sounds.
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
	}

	public void Control(string controlType)
	{
		// Each branch sets both RCC steering flags and highlights its own button; Buttons is the
		// case where both flags are false.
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
		// Saved even when controlType matches no branch, so an unrecognised string replaces the
		// stored scheme.
		PlayerPrefs.SetString ("ControlType", controlType);

	}
	public void GearChanger()
	{
		// The slider is treated as two-state: exactly 0 stores 0 and any other value stores 1;
		// Awake reads the key back on the next load.
		if(gearChangerSlider.value == 0)
		{
			print ("gear olmayacak");
			PlayerPrefs.SetInt("Gear", 0);
		}
		else
		{
			print ("gear olacak");
			PlayerPrefs.SetInt("Gear", 1);
		}
	}

	//graphic settings
	public void setQualityLevel(int whichLevel){    
		QualitySettings.SetQualityLevel(whichLevel);    
		PlayerPrefs.SetInt("QualityLevel", whichLevel);



		// Level 0 halves the saved screen size with integer division, e.g. 1920x1080 becomes
		// 960x540; other levels use the full saved size. Both calls request fullscreen.
		if (whichLevel == 0) {
			Screen.SetResolution (PlayerPrefs.GetInt ("ScreenWidth") / 2, PlayerPrefs.GetInt ("ScreenHeight") / 2, true);
		} else {
			Screen.SetResolution (PlayerPrefs.GetInt ("ScreenWidth"), PlayerPrefs.GetInt ("ScreenHeight"), true);
		}


	}

	public void KMHChanger()
	{
		// Trace: stored MPH gives i=1, flipped to 0, so KMH is set; stored KMH or nothing gives
		// i=0, flipped to 1, so MPH is set. Each call therefore toggles both the live RCC unit and
		// the saved one.
		if(PlayerPrefs.GetString("Units") == "MPH")
		{
			i = 1;
		}
		else
		{
			i = 0;
		} 
		i = 1 - i;//0 1
		if(i == 1)
		{
			KMHChangerText.text = "MPH";
			RCCSettings.units = RCC_Settings.Units.MPH;
			PlayerPrefs.SetString("Units", "MPH");


		}
		else
		{
			KMHChangerText.text = "KMH";
			RCCSettings.units = RCC_Settings.Units.KMH;
			PlayerPrefs.SetString("Units", "KMH");

		}
	}


	public void MoreGames()
	{
		Application.OpenURL("https://store.example/apps/more-games");
	}

	public void Credits()
	{
		buttons.SetActive(false);
		infoMenu.SetActive(true);
		if(PlayerPrefs.GetString("Language") == "TR"){
			panelHeaderText.text = "Geliştiriciler";
		}else if(PlayerPrefs.GetString("Language") == "ALM"){
			panelHeaderText.text = "Entwickler";
		}else {
			panelHeaderText.text = "Developers";
		}
	}

	//customize methods 
	public void Customize()
	{
		// Setting customizeOn alone makes Update move the camera to the customize view and change
		// the header.
		customizeOn = true;
		menuOn = false;
		garageOn = false;

		// Cars without a spoiler hide the spoiler, arrow and colour controls and move the
		// wheel-smoke button into the spoiler button's slot; cars with one put it back in its own
		// slot.
		if(!carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<hasSpoiler>().Spoiler)
		{
			selectSpoilerButton.SetActive(false);
			arrowButtons.SetActive(false);
			colors.SetActive(false);
			wheelSmokeButton.transform.position = selectSpoilerButtonTransform.position;


		}
		else
		{
			selectSpoilerButton.SetActive(true);
			arrowButtons.SetActive(true);
			colors.SetActive(true);
			wheelSmokeButton.transform.position = wheelSmokeButtonTransform.position;

		}
		if(!carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<hasSpoiler>().Spoiler) 
		{
			// The palette is only hidden here, for cars without a spoiler; this method never shows
			// it.
			palette.SetActive(false);
		}

		// idSpoiler 0 shows the removed label and anything else shows the selected label; the
		// first argument is always 1 here, which gives the red tint.
		if(PlayerPrefs.GetInt("idSpoiler") == 0)
		{
			selectedSpoiler(1, 1);
		}
		else
		{
			selectedSpoiler(1, 0);
		}

	}
	public void SelectSpoiler()
	{
		// Saves the current car's active spoiler index from its BuildCarSystem child, then
		// refreshes the label from that saved value.
		PlayerPrefs.SetInt("idSpoiler", carSelectSystem.cars[carSelectSystem.currentCar].GetComponentInChildren<BuildCarSystem>().currentSpoiler);

		if(PlayerPrefs.GetInt("idSpoiler") == 0)
		{
			selectedSpoiler(1, 1);
		}
		else
		{
			selectedSpoiler(1, 0);
		}
	}
	//remove=kaldır
	public void selectedSpoiler(int color, int remove)
	{
		// The int color goes straight into the red channel: 1 gives translucent red and 0
		// translucent black, both at alpha 0.4.
		selectSpoilerButton.GetComponent<Image>().color = new Color(color, 0, 0, 0.4f);

		// Four labels: color 1 with remove 1 is the removed text, color 1 with remove 0 the
		// selected text, and color 0 gives one of two prompt texts depending on remove.
		if(color == 1)
		{
			if(remove == 1)
			{
				if (PlayerPrefs.GetString ("Language") == "TR") {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Kaldırıldı";
				} else if (PlayerPrefs.GetString ("Language") == "ALM") {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Entfernt";
				} else {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Removed";
				}
			}
			else  
				if (PlayerPrefs.GetString ("Language") == "TR") {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Seçildi";
				} else if (PlayerPrefs.GetString ("Language") == "ALM") {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Ausgewahlt";
				} else {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Selected";
				}

		}
		else 
		if(remove == 1)
			{
				if (PlayerPrefs.GetString ("Language") == "TR") {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Spoileri Kaldır";
				} else if (PlayerPrefs.GetString ("Language") == "ALM") {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Spoiler Entfernen";
				} else {
					selectSpoilerButton.GetComponentInChildren<Text> ().text = "Select Spoiler";
				}


			}
		else
		if (PlayerPrefs.GetString ("Language") == "TR") {
			selectSpoilerButton.GetComponentInChildren<Text> ().text = "Spoileri Seç";
		} else if (PlayerPrefs.GetString ("Language") == "ALM") {
			selectSpoilerButton.GetComponentInChildren<Text> ().text = "Spoiler Auswahlen";
		} else {
			selectSpoilerButton.GetComponentInChildren<Text> ().text = "Select Spoiler";
		}
	}

	public void SaveCustomize()
	{
		// Stores the current car's customization through its RCC controller, then stops the smoke
		// and flame preview that ShowSmokeColor turned on.
		RCC_Customization.SaveStats(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>());//tekrar arabaya baktık
		RCC_Customization.SetSmokeParticle(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>(), false);
		RCC_Customization.SetExhaustFlame(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>(), false);

		if(!carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<hasSpoiler>().Spoiler)
		{
			selectSpoilerButton.SetActive(false);
			arrowButtons.SetActive(false);
			colors.SetActive(false);
		}
		else
		{
			selectSpoilerButton.SetActive(true);
			arrowButtons.SetActive(true);
			colors.SetActive(true);
		}
		if(!carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<hasSpoiler>().Spoiler)
		{
			palette.SetActive(false);
		}

		// Invoke looks up CloseRCC by name after three seconds of scaled time, so renaming that
		// method silently stops the call.
		Invoke ("CloseRCC", 3);// customize kapansa bile bir süre sonra rccnin kapanmasını sagladık. daha smooth geçtiği için.
		saveButton.SetActive(false);
		wheelSmokeButton.SetActive(true);
		// Clearing smokeOn sends Update back to the normal customize camera.
		smokeOn = false;
	}

	void CloseRCC()
	{
		carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>().enabled = false; // customize kapanınca rcc kapanmıyor customize açık kalıyordu
	}

	public void OpenScene(string levelName)
	{
		// Names other than City and City2 load nothing; isTrafficMode picks the traffic variant of
		// each.
		if(levelName == "City")
		{
			if(isTrafficMode)
			{
				SceneManager.LoadScene("City With Traffic");
			}
			else
			{
				SceneManager.LoadScene("City");
			}
		}
		if(levelName == "City2")
		{
			if(isTrafficMode)
			{
				SceneManager.LoadScene("City2 With Traffic");
			}
			else
			{
				SceneManager.LoadScene("City2");
			}
		}
	}

	public void ShowSmokeColor()
	{
		// Enables the current car's RCC controller, which CloseRCC later turns off, and loads its
		// saved stats before the smoke and exhaust preview is shown.
		carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>().enabled = true;
		RCC_Customization.LoadStats(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>());
		// smokeOn makes Update aim the camera at wheelSmokeTransform and makes Back leave the
		// smoke preview instead of leaving customize.
		smokeOn = true;
		arrowButtons.SetActive(false);
		saveButton.SetActive(true);
		selectSpoilerButton.SetActive(false);
		wheelSmokeButton.SetActive(false);
		colors.SetActive(true);
		RCC_Customization.SetSmokeParticle(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>(), true);
		RCC_Customization.SetExhaustFlame(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>(), true);


	}


	public void BackToMainMenu()
	{
		Back();
	}


	//Bütün başlıklar atlandıktan sonra
	public void Back()
	{

		// State unwinds one step per call: garage returns to the main menu, customize returns to
		// the garage, and smoke preview returns to plain customize.
		if (garageOn) {
            garageOn = false;
			menuOn = true;

			garageMenu.SetActive (false);
			buttons.SetActive (true); //Car diverers simulator 2017 ön tarafta geliyor ve 4 butonun arka tarafta rcc den dolayı geliyor

			dailyRewardButton.SetActive (true);

			insufficientMoneyText.SetActive (false);
			// Lets CarSelectSystem redisplay the saved car when leaving the garage.
			carSelectSystem.ShowSelectedCar ();
		}
		else if (customizeOn) {
			if (!smokeOn) {
				customizeMenu.SetActive (false);
				customizeOn = false;
				garageOn = true;
				menuOn = false;
				
				
				arrowButtons.SetActive(true);
				
			}
			else
			{
				// Leaving the smoke preview mirrors SaveCustomize but neither saves stats nor
				// schedules CloseRCC.
				RCC_Customization.SetSmokeParticle(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>(), false);
				RCC_Customization.SetExhaustFlame(carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<RCC_CarControllerV3>(), false);
				
				if(!carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<hasSpoiler>().Spoiler)
				{
					selectSpoilerButton.SetActive(false);
					arrowButtons.SetActive(false);
					colors.SetActive(false);
				}
				else
				{
					selectSpoilerButton.SetActive(true);
					arrowButtons.SetActive(true);
					colors.SetActive(true);
				}
				if(!carSelectSystem.cars[carSelectSystem.currentCar].GetComponent<hasSpoiler>().Spoiler)
				{
					palette.SetActive(false);
				}
				
				
				saveButton.SetActive(false);
				wheelSmokeButton.SetActive(true);
				
				smokeOn = false;
			}

			// Keeps the customize panel visible while still in customize and hides it once
			// customizeOn is false.
			customizeMenu.SetActive (customizeOn);
		}
		// This chain runs after the state branches, so one call can leave the garage and also
		// close a panel; only the first open panel in this order is closed.
		if(infoMenu.activeInHierarchy)
			{
				buttons.gameObject.SetActive (true);
				infoMenu.SetActive (false);
				dailyRewardButton.SetActive(true);
				ReklamScript.BannerGizle ();
			if(PlayerPrefs.GetString("Language") == "TR"){
					panelHeaderText.text = "Araba Sevdası";
				}else if(PlayerPrefs.GetString("Language") == "ALM"){
					panelHeaderText.text = "Car Driving Simulator 2017";
				}else {
					panelHeaderText.text = "Car Driving Simulator 2017";
				}
			}
		else if(optionsMenu.activeInHierarchy)
			{
				buttons.gameObject.SetActive (true);
				optionsMenu.SetActive (false);
				dailyRewardButton.SetActive(true);
				ReklamScript.BannerGizle ();
				if(PlayerPrefs.GetString("Language") == "TR"){
					panelHeaderText.text = "Araba Sevdası";
				}else if(PlayerPrefs.GetString("Language") == "ALM"){
					panelHeaderText.text = "Car Driving Simulator 2017";
				}else {
					panelHeaderText.text = "Car Driving Simulator 2017";
				}

			}
		else if (gameModeMenu.activeInHierarchy) {
				gameModeMenu.SetActive (false);
				buttons.gameObject.SetActive (true);
				dailyRewardButton.SetActive(true);
				ReklamScript.BannerGizle ();
			} 
		else if (mapSelectMenu.activeInHierarchy) {
				// Map select steps back to the mode panel and clears every mode choice, including
				// the saved CheckPointMode, so the next pick starts from none.
				gameModeMenu.SetActive (true);
				mapSelectMenu.SetActive (false);
				isTrafficMode = false;
				isCheckpointMode = false;
				isFreeMode = false;
				PlayerPrefs.SetInt ("CheckPointMode", 0);
			}
		else if(advertisementPanel.activeInHierarchy){
			advertisementPanel.SetActive(false);
		}

	}
}
