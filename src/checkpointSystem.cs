/*
 * Steps through the children of the "CheckPoints" object. Each trigger contact with an object
 * tagged "Check Point" deactivates the current child and activates the next, and the last wraps
 * back to the first. currentPoint holds the index of the active child.
 */
using UnityEngine;

public class checkpointSystem : MonoBehaviour {
	
	public GameObject checkPointObject;

	public GameObject[] checkPoints;

	public int currentPoint;

	void Start () {

		checkPointObject = GameObject.Find("CheckPoints");
		int count = 0;

		if(checkPointObject != null)
		{
			count = checkPointObject.transform.childCount;

		}

		// With no "CheckPoints" object, count stays 0 and the array is empty.
		checkPoints = new GameObject[count];


		for (int i = 0; i < count; i++)
		{
	
			checkPoints[i] = checkPointObject.transform.GetChild(i).gameObject;
		}

	}
	
	
	void Update () {
		
	}

	void OnTriggerEnter(Collider temas)
	{

		if(temas.gameObject.tag == "Check Point")
		{
			enableNextCheckPoint();
		}
	}

	void enableNextCheckPoint()
	{
		currentPoint++; 
		// For example, with 4 checkpoints, advancing to index 4 hides child 3 and shows child 0
		// again.
		if(currentPoint == checkPoints.Length)
		{

			checkPoints[checkPoints.Length - 1].SetActive(false);

			currentPoint = 0;
			
			checkPoints[0].SetActive(true);

		}
		else
		{
			checkPoints[currentPoint - 1].SetActive(false);
			checkPoints[currentPoint].SetActive(true);
		}
	}
}
