/*
 * Forwards a UI reset request to the car controller found on the object tagged Player.
 */
using UnityEngine;

public class ManualResetCar : MonoBehaviour {

	private RCC_CarControllerV3 script;

	// Use this for initialization
	void Start () {

		script = GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();

    }

	public void resetCarButton()
	{
		script.ManualResetCar();
	}
}
