/*
 * Lets the garage arrow buttons browse cars or spoilers, depending on which menu mode is active.
 * Only one car in the cars array is active at a time. Its index starts from the saved
 * "SelectedCar" and the stats saved for that car are loaded. Each frame, the spoiler system is
 * taken again from the active car, so the spoiler arrows act on the car being shown.
 */
using UnityEngine;

public class CarSelectSystem : MonoBehaviour {
	public GameObject[] cars;
	public int currentCar;
	public MenuScript menuScript;
	public BuildCarSystem buildCarSystem;
	public PlayerPrefsController playerPrefsController;
	
	void Start () {
		currentCar = PlayerPrefs.GetInt("SelectedCar");
		ShowSelectedCar();
		menuScript = GetComponent<MenuScript>();
	}
	
	void Update () {
		// This runs every frame, so the spoiler system always belongs to the car that is currently
		// shown.
		buildCarSystem = cars[currentCar].GetComponentInChildren<BuildCarSystem>();
	}
	
	public void ShowSelectedCar() {
		for (int i = 0; i < cars.Length; i++) {
			cars[i].SetActive(false);
		}
		// Both the activated car and the stats come from the saved index; from Start these are the
		// same car, because currentCar was just set from it.
		cars[PlayerPrefs.GetInt("SelectedCar")].SetActive(true);
		RCC_Customization.LoadStats(cars[currentCar].GetComponent<RCC_CarControllerV3>());
	}

	public void LeftArrowButton (string function) {
		// The menu state overrides the button's argument, and garage mode takes precedence over
		// customize mode.
		if (menuScript.garageOn) {
			function = "Car";
		}else if (menuScript.customizeOn) {
			function = "Spoiler";
		}
		//Araba secenegi
		if (function == "Car") {
			// The index wraps: from index 0 it goes to the last car.
			if (currentCar != 0) {
				cars[currentCar].SetActive(false);
				currentCar--;
				cars[currentCar].SetActive(true);		
			} else {
				cars[currentCar].SetActive(false);
				currentCar = cars.Length - 1;
				cars[currentCar].SetActive(true);		
			}	

			// Switching cars hides the insufficient-money message and closes the color palette.
			playerPrefsController.insufficientMoneyText.SetActive(false); 
			menuScript.palette.SetActive(false);
		} else if (function == "Spoiler") {
			//spoiler
			buildCarSystem.backSpoiler();
		}
	}

	public void RightArrowButton (string function) {
		if (menuScript.garageOn) {
			function = "Car";
		}else if (menuScript.customizeOn) {
			function = "Spoiler";
		}
		//Araba secme
		if (function == "Car") {
			// The index wraps: from the last car it goes back to 0.
			if (currentCar != cars.Length - 1) {
				cars[currentCar].SetActive(false);
				currentCar++;
				cars[currentCar].SetActive(true);	
			} else {
				cars[currentCar].SetActive(false);
				currentCar = 0;
				cars[currentCar].SetActive(true);
			}
			
			playerPrefsController.insufficientMoneyText.SetActive(false); 
			menuScript.palette.SetActive(false);
		} else if (function == "Spoiler") {
			//spoiler
			buildCarSystem.nextSpoiler();
		}
	}
}
