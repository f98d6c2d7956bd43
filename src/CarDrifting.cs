/*
 * Scores drifting in the DriftArena scene and runs a countdown that ends the round. While the car
 * controller reports a drift, a repeating invoke adds points to the current drift. When the drift
 * ends, those points move into the total. A collision wipes the current drift and flashes the
 * total red. When time runs out, the last drift is banked, isGameOver is set and customization
 * mode is switched on; GameOverMenu reads these fields. Every other scene only gets the Custom
 * behavior type.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarDrifting : MonoBehaviour {
	public float currentDriftPoint;
	public float totalDriftPoint;
	public float pointCoefficient = 1.25f;
	public float time = 100;
	public int earnedMoney;

	public Text currentPointText;
	public Text totalPointText;
	public Text timeLeftText;
	
	public bool isGameOver;
	
	RCC_CarControllerV3 carControllerScript;
	public string points;
	public string timeLeft;
	
	RCC_Settings RCCSettings { get { return RCC_Settings.Instance; } }
	
	void Start () {
		// The coefficient is reset in code, so any value set in the Inspector is replaced.
		pointCoefficient = 1.25f;	
		
		GetLanguage();
		
		// The text objects are found by name only in DriftArena, and Update only drives them in
		// that scene.
		if(Application.loadedLevelName == "DriftArena")
		{
			isGameOver = false;
			carControllerScript = GetComponent<RCC_CarControllerV3>();
			RCCSettings.behaviorType = RCC_Settings.BehaviorType.Drift;
			
			currentPointText = GameObject.Find("CurrentPoint_Text").GetComponent<Text>();
			totalPointText = GameObject.Find("TotalPoint_Text").GetComponent<Text>();
			timeLeftText = GameObject.Find("TimeLeft_Text").GetComponent<Text>();

			currentPointText.gameObject.SetActive(true);
			totalPointText.gameObject.SetActive(true);
			timeLeftText.gameObject.SetActive(true);
		} else {
			RCCSettings.behaviorType = RCC_Settings.BehaviorType.Custom;
		}
	}
	
	/// <summary>
	/// Sets the label prefixes from the saved language: "TR" and "ALM" get their own text, and any
	/// other value, or no value, gets English.
	/// </summary>
	public void GetLanguage() {
		if (PlayerPrefs.GetString("Language") == "TR") {
			points = "Puan : ";
			timeLeft = "Kalan zaman : ";
		} else if (PlayerPrefs.GetString("Language") == "ALM") {
			points = "Punkte : ";
			timeLeft = "Restzeit : ";
		} else {
			points = "Points : ";
			timeLeft = "Time left : ";
		}
	}
	
	void Update () {
		if(Application.loadedLevelName == "DriftArena")
		{
			Drifting();
			GameOverController();
		}
	}
	
	/// <summary>
	/// Drift points are added about 0.1 s after the drift starts and then every second. A drift of
	/// 2.1 s gets 3 ticks, which is 3.75 points, shown as "+4".
	/// </summary>
	void Drifting() {
		// The repeat starts once per drift, so points grow by pointCoefficient a second.
		if(carControllerScript.driftingNow)
		{
			if(!IsInvoking("AddDriftPoint"))
				InvokeRepeating("AddDriftPoint", 0.1f, 1f);
		}
		
		else if(!carControllerScript.driftingNow)
		{
			// Ending the drift stops every repeating invoke on this component and banks the
			// current points into the total.
			CancelInvoke();
			totalDriftPoint += currentDriftPoint;
			currentDriftPoint = 0;
		}
			
		
		if (currentDriftPoint > 0) {
			currentPointText.gameObject.SetActive (true);
		} else {
			currentPointText.gameObject.SetActive(false);
		}
			
		
		currentPointText.text = "+" + Mathf.CeilToInt (currentDriftPoint).ToString ();
		if (!isGameOver) {
			// After game over the total label is left alone, so it keeps its last value.
			totalPointText.text = points + Mathf.CeilToInt (totalDriftPoint).ToString ();
		}

		// The timer starts at 100 seconds and goes below zero; the label rounds it, so 4.6 is
		// shown as 5.
		time -= Time.deltaTime;
		timeLeftText.text = timeLeft + Mathf.RoundToInt (time).ToString ();
		
		if(time <= 5)
		{
			timeLeftText.color = Color.red;
		}
		
		
	}
	
	void AddDriftPoint() {
		currentDriftPoint += pointCoefficient;
	}
	
	void GameOverController() {
		// The reward is a quarter of the total, rounded up: 10 points gives 2.5, which becomes 3.
		earnedMoney = Mathf.CeilToInt(totalDriftPoint * 0.25f); //drift den para kazanma
		// The block runs only once per round, because isGameOver is set inside it. The current
		// drift is banked so points still counting at the buzzer are kept.
		if (time <= 0 && !isGameOver) {
			ReklamScript.InsterstitialGoster();
			if (carControllerScript.driftingNow) {
				totalDriftPoint += currentDriftPoint;
				currentDriftPoint = 0;
			}
			isGameOver = true;
			RCC_Customization.SetCustomizationMode(carControllerScript, true);

		}
		else if (time > 0) {
			isGameOver = false;
		}
		// A car that has fallen below y = -23 is moved back to a fixed spot in the arena.
		if(transform.position.y < -23)
		{
			transform.position = new Vector3 (-33, 0.08f, -47f);
		}
	} 
	
	void OnCollisionEnter(Collision collision) {
		if(Application.loadedLevelName == "DriftArena")
		{
			currentDriftPoint = 0;
			totalPointText.color = Color.red;
			// The coroutine restores white after 0.5 s. Each collision starts another one.
			StartCoroutine ("TextColor", 0.5f);
		}
	}
	
	IEnumerator TextColor(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		totalPointText.color = Color.white;
	}
}
