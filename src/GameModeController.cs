/*
 * Turns scene content on or off from the selected mode and scene: checkpoint objects follow the
 * saved "CheckPointMode", and the traffic spawner under the player car follows the scene name.
 */
using UnityEngine;

public class GameModeController : MonoBehaviour {
	public GameObject checkpointObjects;
	GameObject playerCar;

	void Awake () {
		// Checkpoints only appear when the saved mode is exactly 1.
		if(PlayerPrefs.GetInt("CheckPointMode") == 1)
		{
			checkpointObjects.SetActive(true);
		} else if (PlayerPrefs.GetInt("CheckPointMode") != 1) {
			checkpointObjects.SetActive(false);
		}
	}

	void Start () {
		playerCar = GameObject.FindGameObjectWithTag ("Player");
		// Only the four named scenes change the spawner; in any other scene it keeps its current
		// state.
		if (Application.loadedLevelName == "City With Traffic" || Application.loadedLevelName == "City2 With Traffic") {
			playerCar.GetComponentInChildren<TSTrafficSpawner> ().gameObject.SetActive (true);
		} else if (Application.loadedLevelName == "City" || Application.loadedLevelName == "City2") {
			playerCar.GetComponentInChildren<TSTrafficSpawner>().gameObject.SetActive(false);
		}
	}
}
