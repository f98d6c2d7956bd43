/*
 * Sets the repair flag on the car controller of the object tagged "Player", which is looked up
 * once at Start.
 */
using UnityEngine;

public class RepairScript : MonoBehaviour {

	private RCC_CarControllerV3 script;
	
	void Start () {
		script = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ();
	}
	
	
	public void RepairCar()
	{
		script.repairNow = true;
	}
}
