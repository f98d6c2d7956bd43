/*
 * Applies saved player settings to the shared RCC settings whenever the object is enabled. These
 * cover controller type by scene, quality level, gear display, units and steering input. On the
 * first Start, the native screen size is saved so a later run can set either half or full
 * resolution, depending on the quality level.
 */
using UnityEngine;

public class CheckSettings : MonoBehaviour {
	public GameObject gear;
	string controlType;
	
	RCC_Settings RCCSettings { get { return RCC_Settings.Instance; } }
	
	void OnEnable () {
		//Controller
		if (Application.loadedLevelName == "Garage") {
			// The Garage scene uses keyboard control and every other scene uses mobile control.
			RCCSettings.controllerType = RCC_Settings.ControllerType.Keyboard;
		} else {
			RCCSettings.controllerType = RCC_Settings.ControllerType.Mobile;
		}
		
		//Quality
		if(PlayerPrefs.HasKey("QualityLevel"))
		{
			// Quality is only changed if it has been saved before; otherwise the current level is
			// kept.
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QualityLevel"));
		}
		
		//Gear
		if (Application.loadedLevelName != "DriftArena" && Application.loadedLevelName != "Garage") {
			// A saved "Gear" of 0, or no saved value, hides the gear control. Any other value
			// shows it and schedules Gear.
			if (PlayerPrefs.GetInt ("Gear") == 0) {
				gear.SetActive (false);
			} else {
				gear.SetActive (true);
				// Gear runs 0.1 s later and then looks up whichever car controller exists at that
				// time.
				Invoke ("Gear", 0.1f);
			}
		}
		//Drifting
		if (Application.loadedLevelName == "DriftArena") {
			RCCSettings.useAutomaticGear = true;
		}
		
		if (PlayerPrefs.GetString ("Units") == "MPH") {
			RCCSettings.units = RCC_Settings.Units.MPH;
		}else{
			RCCSettings.units = RCC_Settings.Units.KMH;
		}
		
		controlType = PlayerPrefs.GetString("ControlType");
		// A control type outside these three strings leaves both steering flags as they were.
		if (controlType == "Steering Wheel") {
			RCCSettings.useAccelerometerForSteering = false;
			RCCSettings.useSteeringWheelForSteering = true;
		}else if (controlType == "Buttons") {
			RCCSettings.useAccelerometerForSteering = false;
			RCCSettings.useSteeringWheelForSteering = false;
		}else if (controlType == "Tilt") {
			RCCSettings.useAccelerometerForSteering = true;
			RCCSettings.useSteeringWheelForSteering = false;
		}

	}
	
	public void Gear () {
		// This takes the first car controller found in the scene and switches it to semi-automatic
		// gear with direction 1.
		RCC_CarControllerV3 controller = FindObjectOfType<RCC_CarControllerV3>();
		controller.semiAutomaticGear = true;
		controller.direction = 1;
	}
	
	void Start () {
		// The screen size is saved once, on first launch, so a full-size resolution can be
		// restored after halving.
		if(!PlayerPrefs.HasKey("ScreenWidth"))
		{
			PlayerPrefs.SetInt("ScreenWidth", Screen.width);
			PlayerPrefs.SetInt("ScreenHeight", Screen.height);
		}
		// At quality level 0 the resolution is halved: a saved 1920x1080 becomes 960x540. At any
		// other level the full saved size is used.
		if(QualitySettings.GetQualityLevel() == 0)
		{
			Debug.Log(PlayerPrefs.GetInt("ScreenWidth"));
			Debug.Log(PlayerPrefs.GetInt("ScreenHeight"));
			Screen.SetResolution(PlayerPrefs.GetInt("ScreenWidth") / 2, PlayerPrefs.GetInt("ScreenHeight") / 2, true);
		} else {
			Screen.SetResolution(PlayerPrefs.GetInt("ScreenWidth"), PlayerPrefs.GetInt("ScreenHeight"), true);
		}
		Debug.Log("width" + Screen.width);
		Debug.Log("height" + Screen.height);
	}
}
