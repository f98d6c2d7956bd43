/*
 * Runs a daily login reward streak stored in PlayerPrefs as "NumberOfDays" and "LastGiftDateTime".
 * Awake loads both, and DateControl compares the saved day with today and yesterday to set
 * canUserGetGift and possibly reset daysCounter. Start then lays out the reward slots and shows
 * either the reward panel or the main buttons. GetGift, called from a slot's button, marks the
 * current slot received, pays money or the gift car, and saves the new count and date.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;

public class dailyRewardSystem : MonoBehaviour {
	
	public PlayerPrefsController playerPrefsController;
	
	public GameObject giftCarPanel;
	public GameObject moneyPanel;
	
	public DateTime lastGiftDateTime;
	public int daysCounter;
	
	public bool canUserGetGift;
	
	public GameObject[] winRewardButtons;
	public Text[] winRewardTexts;
	public Image[] rewardPanels;
	/// <summary>
	/// Slots that have already been claimed are tinted with this color.
	/// </summary>
	public Color receivedColor = new Color32 (73, 242, 102, 128);
	
	public GameObject dailyRewardPanel;
	public GameObject mainButtons;
	public GameObject dailyRewardButton;
	public Text panelHeaderText;

	/// <summary>
	/// LoadDate has to run before DateControl, because DateControl compares against the loaded date
	/// and count.
	/// </summary>
	void Awake(){
		LoadDate();
		
		Debug.Log("daysCounter" + lastGiftDateTime);
		
		DateControl();
		
	}
	
	/// <summary>
	/// Clears every PlayerPrefs key, then writes the in-memory streak count and date back.
	/// </summary>
	void Delete() {
		
		PlayerPrefs.DeleteAll();
		
		// And save the data
		
		SaveDate();
	}
	
	void Start () {
		
		// Relies on canUserGetGift, which DateControl has already set in Awake.
		SetGamePanel();
		
		if(canUserGetGift == true)
		{
		if (PlayerPrefs.GetString("Language") == "TR")
			{
				panelHeaderText.text = "Günlük Ödül";
			}
			else if (PlayerPrefs.GetString("Language") == "ALM")
			{
				panelHeaderText.text = "Tägliche Belohnung";
			}
			else
			{
				panelHeaderText.text = "Daily Reward";
			}
			
			dailyRewardPanel.SetActive(true);
			mainButtons.SetActive(false);
			dailyRewardButton.SetActive(false);
			
		}
		
		else
		{
		if (PlayerPrefs.GetString("Language") == "TR")
			{
				panelHeaderText.text = "Araba Sevdası";
			}
			else if (PlayerPrefs.GetString("Language") == "ALM")
			{
				panelHeaderText.text = "Car Driving Simulator 2017";
			}
			else
			{
				panelHeaderText.text = "Car Driving Simulator 2017";
			}
			
			mainButtons.SetActive(true);
			dailyRewardButton.SetActive(true);
			dailyRewardPanel.SetActive(false);
			
		}
		
	}
	
	public void SetGamePanel() 
	{
		for (int i = 0; i < winRewardButtons.Length; i++) 
		{
			// Slots below daysCounter are claimed, and the slot at daysCounter is offered only
			// when a gift is due. With daysCounter 2 and a gift due, slots 0 and 1 show as
			// received, slot 2 is active and the rest are hidden.
			if (i < daysCounter) 
			{
				winRewardButtons[i].SetActive(true);
				winRewardButtons[i].GetComponent<Button>().interactable = false;
				rewardPanels[i].color = receivedColor;
				
				if (PlayerPrefs.GetString("Language") == "TR")
				{
					winRewardTexts[i].text = "ALINDI";
				}
				else if (PlayerPrefs.GetString("Language") == "ALM")
				{
					winRewardTexts[i].text = "EMPFANGEN";
				}
				else
				{
					winRewardTexts[i].text = "RECEIVED";
				}
				
				
			} 
			else if (i == daysCounter && canUserGetGift == true) 
			{
				winRewardButtons[i].SetActive(true);
			} 
			
			else 
			{
				
				winRewardButtons[i].SetActive(false);
				
			}
			
		}
		
		// While car 6 is locked, the gift-car panel is shown in place of the money panel.
		if(PlayerPrefs.GetInt ("Car6") == 0)
		{
			giftCarPanel.SetActive(true);
			moneyPanel.SetActive(false);
			
			
		}
		else
		{
			giftCarPanel.SetActive(false);
			moneyPanel.SetActive(true);
		}
		
	}
	
	public void DateControl()
	{
		// eger dun open edildiyse
		if(DateTime.Now.AddDays(-1).Day == lastGiftDateTime.Day && DateTime.Now.AddDays(-1).Month == lastGiftDateTime.Month && DateTime.Now.AddDays(-1).Year == lastGiftDateTime.Year)
		{
			
			// ödülü alabilirsin
			canUserGetGift = true;
			// Writes 301 to the key unityAdsTimer reads in Start, a value past its 300-second
			// threshold.
			PlayerPrefs.SetFloat ("UnityAdsTimer", 301);
			
			// Once a streak reaches 7 claims, the count restarts at 0.
			if(daysCounter == 7)
			{
				daysCounter = 0;
			}
		}
		else
		{
			// eger bugun open edildiyse
			if(DateTime.Now.Day == lastGiftDateTime.Day && DateTime.Now.Month == lastGiftDateTime.Month && DateTime.Now.Year == lastGiftDateTime.Year)
			{
				
				// ödülü alamazsin
				canUserGetGift = false;
				
			}

			else
			{
				// streak her sey bitmis
				
				daysCounter = 0;
				
				// This branch also applies when no date was saved, since lastGiftDateTime then
				// keeps its default value.
				canUserGetGift = true;
			}
			
			
		}
	}
	
	public void GetGift(int money)
	{
		// The money parameter is the reward shown on the slot. A reward of 40000 unlocks car 6 in
		// place of cash while that car is locked.
		if(canUserGetGift == true)
		{
			if (PlayerPrefs.GetString("Language") == "TR")
			{
				winRewardTexts[daysCounter].text = "ALINDI";
			}
			else if (PlayerPrefs.GetString("Language") == "ALM")
			{
				winRewardTexts[daysCounter].text = "EMPFANGEN";
			}
			else
			{
				winRewardTexts[daysCounter].text = "RECEIVED";
			}
			
			winRewardButtons[daysCounter].GetComponent<Button>().interactable = false;
			rewardPanels[daysCounter].color = receivedColor;
			// The slot is marked through the current count before the count is advanced, so the
			// text, button and panel arrays need an entry at that index.
			daysCounter++;
			
			if(money == 40000)
			{
				if(PlayerPrefs.GetInt("Car6") == 0)
				{
					// When car 6 is still locked but "ReceivedGiftCar" is already set, this claim
					// pays nothing.
					if(PlayerPrefs.GetInt("ReceivedGiftCar") == 0)
					{
						playerPrefsController.GiftCar();
						
						PlayerPrefs.SetInt ("ReceivedGiftCar", 1);
					}
					
				}
				else
				{
					PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") + money);
				}
			}
			else
			{
				PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") + money);
			}
			
			// Saving today's date makes DateControl treat the gift as claimed on later launches
			// today.
			lastGiftDateTime = DateTime.Now;
			SaveDate();
			
			canUserGetGift = false;
			
		}
	}
	
	private void SaveDate() {
		
		PlayerPrefs.SetInt("NumberOfDays", daysCounter);
		
		// Stored as an invariant long date string without the time, so a change of device language
		// or region still reads it back. Only the calendar day is kept for the comparison.
		PlayerPrefs.SetString("LastGiftDateTime", lastGiftDateTime.ToString("D", CultureInfo.InvariantCulture));
		
	}
	
	private void LoadDate() {
		
		daysCounter = PlayerPrefs.GetInt("NumberOfDays");
		
		if (PlayerPrefs.HasKey("LastGiftDateTime")){
			
			// A date saved in the device's own format by an earlier version is read in that format;
			// one that neither format reads keeps the default, as with no saved date.
			if(!DateTime.TryParse(PlayerPrefs.GetString("LastGiftDateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out lastGiftDateTime))
				DateTime.TryParse(PlayerPrefs.GetString("LastGiftDateTime"), out lastGiftDateTime);
			
		}
	}
	
}
