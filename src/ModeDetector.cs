/*
 * When the City scene starts, switches the player's checkpointSystem on or off from the
 * CheckPointMode value the menu saved. It then rebuilds moneyBonusObjects from the children of
 * moneyBonus and shows each one unless PlayerPrefs stores 1 under its name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using RCC;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ModeDetector : MonoBehaviour 
{

	public GameObject[] moneyBonusObjects;
	public GameObject moneyBonus;

	void Start () 
	{
		//mod : checkpoint mod : traffic

		if(Application.loadedLevelName == "City" && PlayerPrefs.GetInt("CheckPointMode") == 1)//checkpoint mod o aktifse
		{
			GameObject playerCar = GameObject.FindGameObjectWithTag("Player"); // player bul

			playerCar.GetComponent<checkpointSystem>().enabled = true;// ve oradaki scripti ac
		}
		else{
			if(Application.loadedLevelName == "City" && PlayerPrefs.GetInt("CheckPointMode") != 1)
			{
				GameObject playerCar = GameObject.FindGameObjectWithTag("Player"); // player bul
				
				playerCar.GetComponent<checkpointSystem>().enabled = false;// ve oradaki scripti kapat
			}
		}


		if(Application.loadedLevelName == "City")
		{
			int count = 0;
			if(moneyBonusObjects != null)
				count = moneyBonus.transform.childCount;
			
			moneyBonusObjects = new GameObject[count];
			for(int i = 0; i<count; i++)
			{
				moneyBonusObjects[i] = moneyBonus.transform.GetChild(i).gameObject;
				// Each child is tracked by its GameObject name, so renaming one loses its saved
				// flag.
				if(PlayerPrefs.GetInt(moneyBonusObjects[i].name) == 1)
				{
					moneyBonusObjects[i].SetActive(false);
				}
				else
				{
					moneyBonusObjects[i].SetActive(true);
				}
			}
		}


	}
	

}
