/*
 * Counts air time after a ramp launch and pays it out as money on landing. The detector flag acts
 * as a ground contact: leaving a Ramp trigger at speed 30 or above clears it. While it is clear, a
 * repeating invoke adds flyCofficient points each second. Entering a trigger while flying adds the
 * points to the saved "Money". A later stay on any non-Player collider sets the flag again, and
 * that resets the points.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlyingCar : MonoBehaviour {
	public RCC_CarControllerV3 car;
	public Text flyingText;
	public int flyPoint;
	public int flyCofficient;
	public bool isFlying;
	public bool detector;

	void Start () {
		flyCofficient = 2;
		// The car controller is taken from the parent, so this component must sit on a child of
		// the car.
		car = transform.parent.GetComponent<RCC_CarControllerV3> ();
		if (Application.loadedLevelName != "Garage" && Application.loadedLevelName != "DriftArena") {
			flyingText = GameObject.Find("Fly_Text").GetComponent<Text>();
		}
	}
	
	void Update () {
		if (Application.loadedLevelName != "Garage" && Application.loadedLevelName != "DriftArena") {
			flyingText.text = detector.ToString ();
		}
		isFlying = !detector;
		
		if(isFlying)
		{
			// Started once per flight, so points grow by flyCofficient a second.
			if(!IsInvoking("AddFlyPoints"))
				InvokeRepeating("AddFlyPoints", 0.1f, 1f);
		} else {
			flyPoint = 0;
			// Once back on the ground, the points reset to 0 and every repeating invoke on this
			// component is stopped.
			CancelInvoke();
		}
			
		if (flyPoint > 0) {
			flyingText.text = "+" + flyPoint.ToString ();
			flyingText.gameObject.SetActive(true);
		} else if (flyPoint <= 0 && Application.loadedLevelName != "Garage" && Application.loadedLevelName != "DriftArena" ) {
			flyingText.gameObject.SetActive(false);
		}
	}

	void AddFlyPoints () {
		flyPoint += flyCofficient;
	}

	void OnTriggerEnter(Collider other) {
		// While flying, the flag stays cleared and the points earned so far are added to the saved
		// money. For example, 3 ticks give 6 money.
		if (isFlying) {
			detector = false;
			PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") + flyPoint);
		} else {
			detector = true;
		}
	}
	
	void OnTriggerStay(Collider other) {
		if (other.tag != "Player") {
			detector = true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		// A launch only counts when leaving an object tagged "Ramp" at a controller speed of at
		// least 30.
		if (other.gameObject.tag == "Ramp" && car.speed >= 30) {
			detector = false;
		}
	}
}
