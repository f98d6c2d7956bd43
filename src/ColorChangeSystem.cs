/*
 * Applies a chosen color to one of three targets, picked by the menu state. In customize mode with
 * smoke off, both spoiler materials change. In customize mode with smoke on, the current car's
 * tire smoke changes. Outside customize mode, the body material at the current car's index
 * changes. Named buttons choose from the colors array, and the palette picker callback passes any
 * color to the same targets.
 */
using UnityEngine;

public class ColorChangeSystem : MonoBehaviour {
	public MenuScript menuScript;
	public CarSelectSystem script;
	/// <summary>
	/// The materials array is indexed by car index, so it must have the same order and length as
	/// the cars array in CarSelectSystem.
	/// </summary>
	public Material[] materials;
	public Color[] colors;
	public Material[] spoilerMaterials;
	public GameObject palette;
	int whichCar;

	public void changeColor (string color) {
		if (menuScript.customizeOn) {
			if (!menuScript.smokeOn) {
				// The colors array maps button names to indexes: Black 0, White 1, Red 2, Blue 3,
				// Orange 4, Green 5. So it needs at least six entries.
				if (color == "Black") {
					spoilerMaterials[0].color = colors [0];
					spoilerMaterials[1].color = colors [0];
				} else if (color == "White") {
					spoilerMaterials[0].color = colors [1];
					spoilerMaterials[1].color = colors [1];
				} else if (color == "Red") {
					spoilerMaterials[0].color = colors [2];
					spoilerMaterials[1].color = colors [2];
				} else if (color == "Blue") {
					spoilerMaterials[0].color = colors [3];
					spoilerMaterials[1].color = colors [3];
				} else if (color == "Orange") {
					spoilerMaterials[0].color = colors [4];
					spoilerMaterials[1].color = colors [4];
				} else if (color == "Green") {
					spoilerMaterials[0].color = colors [5];
					spoilerMaterials[1].color = colors [5];
				}
			} else {
				if (color == "Black") {
					// Smoke colors are built-in Color values, not entries from the colors array,
					// and orange is made as RGB (1, 0.5, 0). The smoke call always passes 0 as its
					// second argument.
					RCC_Customization.SetSmokeColor(script.cars[script.currentCar].GetComponent<RCC_CarControllerV3>(), 0, Color.black);
				} else if (color == "White") {
					RCC_Customization.SetSmokeColor(script.cars[script.currentCar].GetComponent<RCC_CarControllerV3>(), 0, Color.white);
				} else if (color == "Red") {
					RCC_Customization.SetSmokeColor(script.cars[script.currentCar].GetComponent<RCC_CarControllerV3>(), 0, Color.red);
				} else if (color == "Blue") {
					RCC_Customization.SetSmokeColor(script.cars[script.currentCar].GetComponent<RCC_CarControllerV3>(), 0, Color.blue);
				} else if (color == "Orange") {
					RCC_Customization.SetSmokeColor(script.cars[script.currentCar].GetComponent<RCC_CarControllerV3>(), 0, new Color(1f,0.5f,0f));
				} else if (color == "Green") {
					RCC_Customization.SetSmokeColor(script.cars[script.currentCar].GetComponent<RCC_CarControllerV3>(), 0, Color.green);
				}
			}
		} else {
			// A name that matches no branch changes nothing.
			whichCar = script.currentCar;
			if (color == "Black") {
				materials [whichCar].color = colors [0];
			} else if (color == "White") {
				materials [whichCar].color = colors [1];
			} else if (color == "Red") {
				materials [whichCar].color = colors [2];
			} else if (color == "Blue") {
				materials [whichCar].color = colors [3];
			} else if (color == "Orange") {
				materials [whichCar].color = colors [4];
			} else if (color == "Green") {
				materials [whichCar].color = colors [5];
			}
		}

		// "Palette" is not a color; it toggles the palette panel in every mode, and no other
		// branch handles it.
		if (color == "Palette") {
			palette.SetActive(!palette.activeInHierarchy);
		}
	}
	
	/// <summary>
	/// A color from the palette picker goes to the same target that the named buttons would use in
	/// the current menu state.
	/// </summary>
	public void PickerCallback (Color c) {
		if (menuScript.customizeOn) {
			if (!menuScript.smokeOn) {
				spoilerMaterials[0].color = c;
				spoilerMaterials[1].color = c;
			} else {
				RCC_Customization.SetSmokeColor(script.cars[script.currentCar].GetComponent<RCC_CarControllerV3>(), 0, c);
			}
		} else {
			materials[script.currentCar].color = c;
		}
	}
}
