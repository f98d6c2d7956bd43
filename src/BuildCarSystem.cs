/*
 * Shows one spoiler model at a time on a car and lets the menu step through them. The saved
 * spoiler index is read from PlayerPrefs when the object wakes and each time it is enabled. The
 * next and back methods wrap around the array and never save the choice. After each step,
 * selectedSpoiler tells the menu script whether the shown spoiler matches the saved one and
 * whether it is the first.
 */
using UnityEngine;

public class BuildCarSystem : MonoBehaviour {
	public GameObject[] spoilers;
	public int currentSpoiler;
	MenuScript menuScript;
	
	void Awake() {
		ShowSelectedSpoiler();
		if (Application.loadedLevelName == "Garage") {
			// The menu script is only looked up in the Garage scene, which is where the arrow
			// buttons call into this class.
			menuScript = GameObject.FindGameObjectWithTag("Scripts").GetComponent<MenuScript>();
		}
	}
	
	void OnEnable () {
		Debug.Log("test");
		// All spoilers are hidden first, because earlier browsing may have left a different one
		// active.
		for (int i = 0; i < spoilers.Length; i++) {
			spoilers[i].SetActive(false);
		}
		ShowSelectedSpoiler();
	}
	
	void ShowSelectedSpoiler() {
		// The saved index must lie inside the spoilers array, so a missing key gives 0, the first
		// spoiler.
		currentSpoiler = PlayerPrefs.GetInt("idSpoiler");
		spoilers[currentSpoiler].SetActive(true);
	}
	
	public void nextSpoiler() {
		// The index wraps forward: with 3 spoilers, stepping from index 2 goes back to 0.
		if (currentSpoiler != spoilers.Length - 1) {
			spoilers[currentSpoiler].SetActive(false);
			currentSpoiler++;
			spoilers[currentSpoiler].SetActive(true);
		} else {
			spoilers[currentSpoiler].SetActive(false);
			currentSpoiler = 0;
			spoilers[currentSpoiler].SetActive(true);
		}
		selectedSpoiler();
	}
	
	public void backSpoiler() {
		// The index wraps backward: with 3 spoilers, stepping from index 0 goes to 2.
		if (currentSpoiler != 0) {
			spoilers[currentSpoiler].SetActive(false);
			currentSpoiler--;
			spoilers[currentSpoiler].SetActive(true);
		} else if (currentSpoiler == 0) {
			spoilers[currentSpoiler].SetActive(false);
			currentSpoiler = spoilers.Length - 1;
			spoilers[currentSpoiler].SetActive(true);
		}
		selectedSpoiler();
	}
	
	public void selectedSpoiler() {
		// The first argument is 1 when the shown spoiler is the saved one; the second is 1 when
		// the shown spoiler is index 0.
		if (currentSpoiler == PlayerPrefs.GetInt("idSpoiler")) {
			if (currentSpoiler == 0) {
				menuScript.selectedSpoiler(1, 1);
			} else {
				menuScript.selectedSpoiler(1, 0);
			}
		} else {
			if(currentSpoiler == 0)
			{
				menuScript.selectedSpoiler(0, 1);
			} else {
				menuScript.selectedSpoiler(0, 0);
			}
		}
	}
}
