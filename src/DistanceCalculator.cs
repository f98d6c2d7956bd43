/*
 * Adds up the distance this object travels each frame and saves a distance total to PlayerPrefs.
 * Outside DriftArena, it also lifts the object if it falls too far.
 */
using UnityEngine;

public class DistanceCalculator : MonoBehaviour {
	public float distanceTravelled;
	public int iDistance;
	Vector3 lastPosition;
	int KM;
	
	void Start () {
		lastPosition = transform.position;
		Debug.Log("Distance : " + PlayerPrefs.GetInt("KM"));
		KM = PlayerPrefs.GetInt ("KM");
	}
	
	void Update () {
		distanceTravelled += Vector3.Distance(transform.position, lastPosition);
		lastPosition = transform.position;
		
		// The distance is scaled by 1.2 and rounded up. The saved value is the starting KM plus
		// whole thousands only, so 900 units gives 1080, which adds 1.
		iDistance = Mathf.CeilToInt (distanceTravelled * 1.2f);
		PlayerPrefs.SetInt ("KM", KM + iDistance / 1000);
		if (transform.position.y <= -15 && Application.loadedLevelName != "DriftArena") {
			// Falling to y = -15 or lower lifts the object 40 units straight up; its x and z stay
			// the same.
			transform.position = new Vector3(transform.position.x, transform.position.y + 40, transform.position.z);
		}
	}
}
