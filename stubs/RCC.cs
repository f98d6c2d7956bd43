// Stand-in for the car-physics asset (RCC), not the real one: no physics is rebuilt. speed,
// driftingNow, direction and the aids are plain fields that its physics would set or read.
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace RCC { }

public class RCC_Settings
{
	public static RCC_Settings Instance = new RCC_Settings();

	public enum ControllerType { Keyboard, Mobile }
	public enum Units { KMH, MPH }
	public enum BehaviorType { Custom, Drift }

	public ControllerType controllerType;
	public Units units;
	public BehaviorType behaviorType;
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
	public bool useAutomaticGear;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed;
	public bool driftingNow;
	public int direction = 1;
	public bool semiAutomaticGear;
	public bool ABS, ESP, TCS, steeringHelper, tractionHelper;
	public bool repairNow;
	public Color smokeColor = Color.white;
	public bool smoke, exhaustFlame, customizationMode;

	/// <summary>Puts the car upright where it stands.</summary>
	public void ManualResetCar()
	{
		transform.rotation = Quaternion.identity;
	}
}

public static class RCC_Customization
{
	public static void SetSmokeColor(RCC_CarControllerV3 car, int index, Color color) { car.smokeColor = color; }
	public static void SetSmokeParticle(RCC_CarControllerV3 car, bool state) { car.smoke = state; }
	public static void SetExhaustFlame(RCC_CarControllerV3 car, bool state) { car.exhaustFlame = state; }
	/// <summary>On, the car stops taking the driver's input.</summary>
	public static void SetCustomizationMode(RCC_CarControllerV3 car, bool state) { car.customizationMode = state; }

	public static void SaveStats(RCC_CarControllerV3 car)
	{
		Color c = car.smokeColor;
		PlayerPrefs.SetString(car.name + "_SmokeColor", string.Join(";", new[] { c.r, c.g, c.b, c.a }.Select(f => f.ToString(CultureInfo.InvariantCulture))));
	}
	public static void LoadStats(RCC_CarControllerV3 car)
	{
		if (!PlayerPrefs.HasKey(car.name + "_SmokeColor")) return;
		float[] c = PlayerPrefs.GetString(car.name + "_SmokeColor").Split(';').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		car.smokeColor = new Color(c[0], c[1], c[2], c[3]);
	}
}
