/*
 * Shows the drift round's game-over screen. Each frame it copies isGameOver from the player's
 * CarDrifting and the pause flag from PauseMenu on the same object. After game over, it hides the
 * driving UI, shows the final score, earned money and high score, and saves a new high score.
 * Otherwise, while the game is not paused, it brings back the driving UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverMenu : MonoBehaviour {
	public GameObject resetButton;
	GameObject playerCar;
	CarDrifting driftingScript;
	public Canvas RCCCanvas, gameOverCanvas;
	public Text totalScoreText, highScoreText;
	public Text earnedMoneyText;
	int highScore;
	public bool isGameOver;
	bool isPauseOn;
	
	void Start () {
		if(Application.loadedLevelName == "DriftArena")
		{
			isGameOver = false;
			resetButton.SetActive(false);
			RCCCanvas.gameObject.SetActive(true);
			gameOverCanvas.gameObject.SetActive(false);
			
			playerCar = GameObject.FindGameObjectWithTag("Player");
			// driftingScript and playerCar are only set in DriftArena, and Update reads them.
			driftingScript = playerCar.GetComponent<CarDrifting>();
		}
	}

	void Update () {
		isGameOver = driftingScript.isGameOver;
		isPauseOn = gameObject.GetComponent<PauseMenu>().pauseOn;
		
		if(isGameOver)
		{
			highScore = PlayerPrefs.GetInt("HighScore");
			RCCCanvas.gameObject.SetActive(false);
			// The game-over canvas waits until the car has slowed to speed 2 or less.
			if (playerCar.GetComponent<RCC_CarControllerV3>().speed <= 2) {
				gameOverCanvas.gameObject.SetActive(true);
			}
			totalScoreText.text = Mathf.CeilToInt(driftingScript.totalDriftPoint).ToString();
			earnedMoneyText.text = driftingScript.earnedMoney.ToString();
			SetHighScore();
			highScoreText.text = highScore.ToString();
		} else if (!isGameOver && !isPauseOn) {
			RCCCanvas.gameObject.SetActive(true);
			gameOverCanvas.gameObject.SetActive(false);
		}
	}
	
	void SetHighScore(){ 
		// The float total is compared with the saved integer and stored rounded up: 123.4 beats
		// 100 and saves 124.
		if(driftingScript.totalDriftPoint > PlayerPrefs.GetInt("HighScore"))
		{
			highScore = Mathf.CeilToInt(driftingScript.totalDriftPoint);
			PlayerPrefs.SetInt("HighScore",Mathf.CeilToInt(driftingScript.totalDriftPoint));
		}
	}
}
