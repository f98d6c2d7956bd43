/*
 * Spawns the saved car prefab at the spawn point with its saved stats. Driver aids are switched on
 * for normal scenes and off for DriftArena, except the traction helper. The saved distance is
 * shown each frame, and the label is hidden in DriftArena.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSpawner : MonoBehaviour {
	public Transform spawnTransform;
	int carNumber;
	public GameObject[] cars;
	public Text distanceText;
	public GameObject car;

	void Awake () {
		carNumber = PlayerPrefs.GetInt ("SelectedCar");
		// The position comes from spawnTransform, but the rotation comes from this spawner's own
		// transform.
		car = (GameObject)Instantiate (cars[carNumber], spawnTransform.position, transform.rotation);
		// The prefab's name is copied so the instance has no "(Clone)" suffix.
		car.name = cars[carNumber].name;
		
		RCC_CarControllerV3 carController = car.GetComponent<RCC_CarControllerV3>();
		
		RCC_Customization.LoadStats(carController);
		
		if(Application.loadedLevelName != "DriftArena")
		{
			carController.ABS = true;
			carController.ESP = true;
			carController.TCS = true;
			carController.steeringHelper = true;
			carController.tractionHelper = true;
		} else {
			carController.ABS = false;
			carController.ESP = false;
			carController.TCS = false;
			carController.steeringHelper = false;
			// The traction helper stays on even in drift mode, while the other aids are off.
			carController.tractionHelper = true;
		}

	}

	void Update () {
		if (Application.loadedLevelName != "DriftArena") {
			distanceText.text = "KM : " + PlayerPrefs.GetInt ("KM").ToString ();
		}
		else
		{
			distanceText.gameObject.SetActive(false);
		}
	}
}
