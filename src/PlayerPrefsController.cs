/*
 * Keeps the garage car screen in step with saved progress. Awake seeds the PlayerPrefs keys on a
 * first run. Each frame, Update reads the car index shown by CarSelectSystem and uses that car's
 * "Car"+index unlock flag and "SelectedCar" to switch the lock, buy, select, customize and
 * selected-icon UI, then refreshes the money, distance and requirement labels. SelectCar, BuyCar
 * and GiftCar are button handlers that write to the same keys, and Update shows their effect on
 * the next frame. neededKm and neededMoney are indexed by that car index, so they need an entry
 * for every index CarSelectSystem can report.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPrefsController : MonoBehaviour {

	public CarSelectSystem carSelectSystemScript;
	public MenuScript menuScript;
	public int currentCar;
	public int money;
	public int km;

	[Header("UI Elements")]
	public Image requirementsPanel;
	public Image lockImage;
	public Button selectButton;
	public Button buyButton;
	public Button customizeButton;
	public GameObject selectedIcon;
	public GameObject colors;
	public Text neededMoneyText;
	public Text neededKmText;
	public Text kmText;
	public Text moneyText;
	
	[Header("Car Requirements")]
	public int[] neededKm;
	public int[] neededMoney;

	public GameObject giftCarText;
	public GameObject insufficientMoneyText;
	public GameObject customizeMenu;

	void Awake () {

		// GetInt returns 0 for a missing key, so this seeding block runs only until "FirstPlay"
		// has been written once.
		if(PlayerPrefs.GetInt ("FirstPlay") != 1)
		{
			PlayerPrefs.SetInt ("FirstPlay", 1);

			for (int i = 0; i < currentCar; i++)
			{
				PlayerPrefs.SetInt ("Car" + i.ToString(), 0);
			}

			// Cars 0 and 1 start unlocked, with car 0 selected and a starting balance of 1000.
			PlayerPrefs.SetInt ("Car0", 1);
			PlayerPrefs.SetInt ("Car1", 1);
			PlayerPrefs.SetInt ("SelectedCar", 0);
			PlayerPrefs.SetInt ("Money", 1000);
			PlayerPrefs.SetInt ("KM", 0);
			PlayerPrefs.SetInt ("HighScore", 0);
		}

		// Both components are taken from this same GameObject, and Update reads them every frame.
		carSelectSystemScript = GetComponent<CarSelectSystem> ();
		menuScript = GetComponent<MenuScript>();
	}

	void Update () {

		currentCar = carSelectSystemScript.currentCar;

		// An unlocked car hides the lock, the requirements and the buy button, then picks the
		// garage or customize view from MenuScript's flags.
		if(PlayerPrefs.GetInt ("Car" + currentCar.ToString()) == 1)
		{

			lockImage.gameObject.SetActive(false);
			requirementsPanel.gameObject.SetActive(false);
			buyButton.gameObject.SetActive(false);
			
			if(menuScript.garageOn)
			{
				colors.gameObject.SetActive(true);
				customizeButton.gameObject.SetActive(true);
			}
			else if(menuScript.customizeOn)
			{
				customizeButton.gameObject.SetActive(false);
				customizeMenu.SetActive(true);
			}

			// The car already stored as selected shows the icon in place of the select button in
			// the garage, and in customize mode it shows neither.
			if(PlayerPrefs.GetInt ("SelectedCar") == currentCar && menuScript.garageOn)
			{
				selectButton.gameObject.SetActive(false);
				selectedIcon.SetActive(true);
			}
			else if(PlayerPrefs.GetInt ("SelectedCar") == currentCar && menuScript.customizeOn)
			{
				selectButton.gameObject.SetActive(false);
				selectedIcon.SetActive(false);
				customizeButton.gameObject.SetActive(false);			
			}
			else
			{
				// Any other unlocked car can be selected, but only outside customize mode.
				if(!menuScript.customizeOn)
				{
					selectButton.gameObject.SetActive(true);
				}
				else
				{
					selectButton.gameObject.SetActive(false);

				}

				selectedIcon.SetActive(false);
			}
		}
		else
		{
			colors.gameObject.SetActive(false);
			lockImage.gameObject.SetActive(true);
			requirementsPanel.gameObject.SetActive(true);
			selectButton.gameObject.SetActive(false);
			buyButton.gameObject.SetActive(true);
			customizeButton.gameObject.SetActive(false);
			selectedIcon.SetActive(false);
		}

		// BuyCar checks these cached values, so a purchase compares against what was read in the
		// latest Update.
		money = PlayerPrefs.GetInt ("Money");
		km = PlayerPrefs.GetInt ("KM");
		kmText.text = PlayerPrefs.GetInt ("KM").ToString (); 
		moneyText.text = PlayerPrefs.GetInt ("Money").ToString (); 
		neededKmText.text = neededKm [currentCar].ToString() + " KM";
		neededMoneyText.text = neededMoney [currentCar].ToString();

		// Index 6 is the car that GiftCar unlocks, so its lock screen shows the gift text.
		if(currentCar  == 6)
		{
			giftCarText.SetActive (true);
		}
		else
		{
			giftCarText.SetActive (false);
		}

	}
	
	public void SelectCar () {
		PlayerPrefs.SetInt("SelectedCar", currentCar);
	}
	
	public void BuyCar () {
		// Both thresholds must be met, but only money is deducted. For example, 5000 money and 300
		// km against requirements of 3000 and 200 leaves 2000 money, and km is unchanged.
		if(money >= neededMoney [currentCar] && km >= neededKm [currentCar])
		{
			money -= neededMoney [currentCar];
			PlayerPrefs.SetInt ("Money", money);
			PlayerPrefs.SetInt("Car" + currentCar.ToString(), 1);

		}
		else
		{
			insufficientMoneyText.SetActive (true);
		}
	}
	
	public void GiftCar () {	
		PlayerPrefs.SetInt("Car6", 1);		
	}
}
