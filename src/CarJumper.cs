/*
 * Pressing J lifts the object straight up by jumpDistance units.
 */
using UnityEngine;

public class CarJumper : MonoBehaviour {
	public int jumpDistance = 10;
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.J)) {
			transform.position = new Vector3(transform.position.x, transform.position.y + jumpDistance, transform.position.z);
		}
	}
}
