/*
 * Drives whole race scenes through the Play harness and checks what the player sees and what lands
 * in PlayerPrefs. Each test starts a race from a map, a block of saved prefs and a mode, then
 * sends text commands to Run (set a field, advance frames, fire a trigger or collision, press a
 * key, call a method) and reads back object state as strings with Get. The Car property finds the
 * player's controller afresh on every access, so it keeps working after a scene reload. Commands
 * in one Run call execute in the order given.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Looked up by the Player tag on every access rather than cached, so the tests that reload a
	/// scene still get the live car.
	/// </summary>
	static RCC_CarControllerV3 Car { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>(); } }

	[Theory]
	[InlineData("City", "City", "FreeMode")]
	[InlineData("City", "City With Traffic", "TrafficMode")]
	[InlineData("City2", "City2", "CheckpointMode")]
	[InlineData("City2", "City2 With Traffic", "TrafficMode")]
	[InlineData("DriftArena", "DriftArena", "FreeMode")]
	public void ModeAndMapLoadTheirScene(string map, string scene, string mode)
	{
		using Play play = Play.Race(map, "", mode);
		Assert.Equal(scene, Application.loadedLevelName);
		// The saved CheckPointMode flag is 1 only for CheckpointMode; both traffic rows and free
		// mode must clear it.
		Assert.Equal(mode == "CheckpointMode" ? 1 : 0, PlayerPrefs.GetInt("CheckPointMode"));
	}

	[Theory]
	[InlineData("City", "FreeMode", false)]
	[InlineData("City", "TrafficMode", true)]
	[InlineData("City2", "FreeMode", false)]
	[InlineData("City2", "TrafficMode", true)]
	public void TrafficSpawnerFollowsTheMode(string map, string mode, bool traffic)
	{
		using Play play = Play.Race(map, "", mode);
		// The traffic spawner sits under the car, so only its activeSelf changes between modes,
		// not whether it exists.
		Assert.Equal(traffic, Car.GetComponentInChildren<TSTrafficSpawner>().gameObject.activeSelf);
	}

	[Theory]
	[InlineData("City", true, "KM : 7")]
	[InlineData("DriftArena", false, null)]
	public void SavedCarSpawnsWithAidsForTheScene(string map, bool allAids, string kmText)
	{
		using Play play = Play.Race(map, "FirstPlay i 1\nCar0 i 1\nCar3 i 1\nSelectedCar i 3\nKM i 7\nCar3_SmokeColor s 1;0;0;1\nBonus2 i 1\nCheckPointMode i 1");
		Assert.Equal("Car3 (0.00, 0.50, 0.00)", Car.name + " " + Car.transform.position);
		Assert.Equal(Color.red, Car.smokeColor);
		// The first four aids follow the scene, off in DriftArena and on in City, while
		// tractionHelper is expected on in both.
		Assert.Equal(new[] { allAids, allAids, allAids, allAids, true }, new[] { Car.ABS, Car.ESP, Car.TCS, Car.steeringHelper, Car.tractionHelper });
		// In DriftArena the distance text is hidden, so its activeSelf is compared with "False"
		// instead of its text.
		Assert.Equal(kmText ?? "False", play.Get(kmText == null ? "distanceText.activeSelf" : "distanceText.text"));
		// A saved CheckPointMode of 1 must not switch checkpoints on by itself when no mode is
		// passed.
		Assert.Equal("False", play.Get("CheckPoints.activeSelf"));
		if (allAids) Assert.Equal("True False", play.Get("Bonus1.activeSelf") + " " + play.Get("Bonus2.activeSelf"));
	}

	[Fact]
	public void DistanceAddsWholeKilometresAndLiftsAFallenCar()
	{
		using Play play = Play.Race("City", "FirstPlay i 1\nCar0 i 1\nKM i 3");
		// Moving to z 800 must leave KM at 3, so partial kilometres are not credited.
		play.Run("set DistanceCalculator.transform.position 0,0.5,800", "frames 1");
		Assert.Equal(3, PlayerPrefs.GetInt("KM"));
		// At z 1700 the saved KM goes from 3 to 5 and the label follows.
		play.Run("set DistanceCalculator.transform.position 0,0.5,1700", "frames 2");
		Assert.Equal(5, PlayerPrefs.GetInt("KM"));
		Assert.Equal("KM : 5", play.Get("distanceText.text"));
		// A car below the ground level is lifted: dropping to y -16 puts it back at y 24.
		play.Run("set DistanceCalculator.transform.position 0,-16,1700", "frames 1");
		Assert.Equal(24, Car.transform.position.y);
	}

	[Fact]
	public void CheckpointsAdvanceAndWrap()
	{
		using Play play = Play.Race("City", "", "CheckpointMode");
		Assert.Equal("True True", play.Get("checkpointSystem.enabled") + " " + play.Get("CheckPoints.activeSelf"));
		// Entering a Check Point trigger hides the current checkpoint and shows the next one.
		play.Run("trigger checkpointSystem enter Check Point");
		Assert.Equal("False True", play.Get("CheckPoint0.activeSelf") + " " + play.Get("CheckPoint1.activeSelf"));
		// The Road entry is sent first to show that triggers with other names do not advance the
		// count.
		play.Run("trigger checkpointSystem enter Road", "trigger checkpointSystem enter Check Point");
		Assert.Equal("False True", play.Get("CheckPoint1.activeSelf") + " " + play.Get("CheckPoint2.activeSelf"));
		play.Run("trigger checkpointSystem enter Check Point");
		// After the third checkpoint the sequence wraps: CheckPoint0 shows again and currentPoint
		// is back to 0.
		Assert.Equal("True False 0", play.Get("CheckPoint0.activeSelf") + " " + play.Get("CheckPoint2.activeSelf") + " " + play.Get("checkpointSystem.currentPoint"));
	}

	[Fact]
	public void FlightPointsGrowTwoASecondAndLandingPaysThem()
	{
		using Play play = Play.Race("City");
		// Speed 29 leaving the ramp gives no flight text, so 30 is the lowest speed that starts
		// counting flight points.
		play.Run("set RCC_CarControllerV3.speed 29", "trigger FlyingCar exit Ramp", "frames 90");
		Assert.Equal("False", play.Get("Fly_Text.activeSelf"));
		play.Run("set RCC_CarControllerV3.speed 30", "trigger FlyingCar exit Ramp", "frames 90");
		// After 90 frames of flight the label reads "+4".
		Assert.Equal("+4", play.Get("Fly_Text.text"));
		// Both enter and stay on Ground are sent before the payout is checked; landing adds the 4
		// points to Money, giving 1004, and clears flyPoint.
		play.Run("trigger FlyingCar enter Ground", "trigger FlyingCar stay Ground", "frames 1");
		Assert.Equal(1004, PlayerPrefs.GetInt("Money"));
		Assert.Equal("False 0", play.Get("Fly_Text.activeSelf") + " " + play.Get("FlyingCar.flyPoint"));
	}

	[Fact]
	public void DriftPointsTotalsAndCollisions()
	{
		using Play play = Play.Race("DriftArena");
		Assert.Equal(RCC_Settings.BehaviorType.Drift, RCC_Settings.Instance.behaviorType);
		// With driftingNow held for 150 frames the current drift label reaches "+4".
		play.Run("set RCC_CarControllerV3.driftingNow true", "frames 150");
		Assert.Equal("+4", play.Get("CurrentPoint_Text.text"));
		play.Run("set RCC_CarControllerV3.driftingNow false", "frames 1");
		// Ending the drift moves the points into the total label and hides the current-points
		// label.
		Assert.Equal("Points : 4 False", play.Get("TotalPoint_Text.text") + " " + play.Get("CurrentPoint_Text.activeSelf"));
		// A collision while drifting throws away the running drift points and turns the total
		// label red.
		play.Run("set RCC_CarControllerV3.driftingNow true", "frames 90", "collide CarDrifting");
		Assert.Equal("0 RGBA(1.000, 0.000, 0.000, 1.000)", play.Get("CarDrifting.currentDriftPoint") + " " + play.Get("TotalPoint_Text.color"));
		// Once the drift ends after the crash, the total is still 4, since nothing lost was added,
		// and the label is white again.
		play.Run("frames 31", "set RCC_CarControllerV3.driftingNow false", "frames 1");
		Assert.Equal("Points : 4 RGBA(1.000, 1.000, 1.000, 1.000)", play.Get("TotalPoint_Text.text") + " " + play.Get("TotalPoint_Text.color"));
		// A car dropped to y -24 is moved back to the fixed spot (-33, 0.08, -47).
		play.Run("set CarDrifting.transform.position 5,-24,5", "frames 1");
		Assert.Equal("(-33.00, 0.08, -47.00)", play.Get("CarDrifting.transform.position"));
	}

	[Theory]
	[InlineData(3, 15, "Restart", "DriftArena", 1004)]
	[InlineData(3, 1, "ReturnMenu", "Garage", 1004)]
	[InlineData(100, 1, "ReturnMenu", "Garage", 1000)]
	public void GameOverShowsResultsAndPaysOnLeaving(float time, int highScore, string leave, string scene, int money)
	{
		using Play play = Play.Race("DriftArena", "FirstPlay i 1\nCar0 i 1\nMoney i 1000\nHighScore i " + highScore);
		// 12.5 drift points are shown rounded as 13; a time of 3 runs down to game over inside the
		// frames below, while 100 only reaches 99.
		play.Run("set CarDrifting.totalDriftPoint 12.5", "set CarDrifting.time " + time, "set RCC_CarControllerV3.speed 10", "frames 60");
		// With time 3 the label shows 2 seconds left in red; with 100 it shows 99 in black.
		Assert.Equal(time <= 5 ? "Time left : 2 RGBA(1.000, 0.000, 0.000, 1.000)" : "Time left : 99 RGBA(0.000, 0.000, 0.000, 1.000)", play.Get("TimeLeft_Text.text") + " " + play.Get("TimeLeft_Text.color"));
		string over = play.Run("frames 150");
		// Reaching game over shows an interstitial ad, found in the text returned by Run.
		Assert.Equal(time <= 5, over.Contains("Ad: interstitial shown"));
		// At speed 10 the game-over canvas stays hidden even after time runs out.
		Assert.Equal("False", play.Get("gameOverCanvas.activeSelf"));
		// Dropping to speed 2 lets the game-over canvas open.
		play.Run("set RCC_CarControllerV3.speed 2", "frames 1");
		Assert.Equal((time <= 5).ToString(), play.Get("gameOverCanvas.activeSelf"));
		if (time <= 5)
		{
			// Total 13 earns 4 money; the high score shown is the larger of the saved one and 13,
			// so 15 stays 15 and 1 becomes 13.
			Assert.Equal("13 4 " + (highScore > 13 ? highScore : 13), play.Get("totalScoreText.text") + " " + play.Get("earnedMoneyText.text") + " " + play.Get("HighScore_Value.text"));
			Assert.Equal(highScore > 13 ? highScore : 13, PlayerPrefs.GetInt("HighScore"));
			// Game over also sets the car's customizationMode.
			Assert.True(Car.customizationMode);
		}
		play.Run("call PauseMenu." + leave, "frames 2");
		// Money is paid only after game over, 1000 plus 4, whether the player restarts or returns
		// to the Garage; without game over it stays 1000.
		Assert.Equal((scene, money), (Application.loadedLevelName, PlayerPrefs.GetInt("Money")));
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsWork()
	{
		using Play play = Play.Race("City", "FirstPlay i 1\nCar0 i 1\nControlType s Buttons");
		// A saved ControlType of Buttons marks the buttons option as selected when the race opens.
		Assert.Equal("buttonsSelected", play.Get("buttonControl.image.sprite"));
		play.Run("key Escape", "frames 1");
		// Escape shows the pause canvas, hides the RCC canvas and sets timeScale to 0.
		Assert.Equal("True False 0", play.Get("pauseCanvas.activeSelf") + " " + play.Get("RCCCanvas.activeSelf") + " " + Time.timeScale);
		play.Run("call PauseMenu.Resume", "frames 1");
		Assert.Equal("False 1", play.Get("pauseCanvas.activeSelf") + " " + Time.timeScale);
		// The toggles are set on before their handlers are called; the handlers then turn the
		// music off and pause the AudioListener.
		play.Run("call PauseMenu.PauseButton", "frames 1", "call PauseMenu.Control Steering Wheel", "set musicToggle.isOn true", "call PauseMenu.Music", "set soundToggle.isOn true", "call PauseMenu.Sound");
		Assert.Equal("wheelSelected Steering Wheel False True", play.Get("steeringWheelControl.image.sprite") + " " + PlayerPrefs.GetString("ControlType") + " " + play.Get("Music.isPlaying") + " " + AudioListener.pause);
		// The link buttons are checked only by the OpenURL lines they log.
		Assert.Contains("OpenURL: https://store.example/apps/car-driving-simulator", play.Run("call PauseMenu.RateUs"));
		Assert.Contains("OpenURL: https://store.example/apps/more-games", play.Run("call PauseMenu.Advertisement"));
		Assert.Contains("OpenURL: https://social.example/car-driving-game", play.Run("call PauseMenu.Facebook"));
		play.Run("call PauseMenu.Restart", "frames 2");
		// Restart reloads the same scene with timeScale back at 1 and the pause canvas hidden.
		Assert.Equal("City 1 False", Application.loadedLevelName + " " + Time.timeScale + " " + play.Get("pauseCanvas.activeSelf"));
	}

	[Theory]
	[InlineData("City", "ALM", "SPIEL PAUSIERT", "")]
	[InlineData("DriftArena", "TR", "OYUN DURDU", "Skor :")]
	public void PauseTextsFollowTheSavedLanguage(string map, string language, string paused, string score)
	{
		using Play play = Play.Race(map, "FirstPlay i 1\nCar0 i 1\nLanguage s " + language);
		// The score label is filled only in DriftArena; in City it stays empty.
		Assert.Equal(paused + " " + score, play.Get("gamePausedText.text") + " " + play.Get("scoreText.text"));
		play.Run("call languageSystemForPause.SetEnglish");
		// Switching language rewrites the labels at once and saves the code, ENG for English and
		// ALM for German.
		Assert.Equal("GAME PAUSED ENG", play.Get("gamePausedText.text") + " " + PlayerPrefs.GetString("Language"));
		play.Run("call languageSystemForPause.SetGerman");
		Assert.Equal("Zurück zum Menü ALM", play.Get("returnToMenuText.text") + " " + PlayerPrefs.GetString("Language"));
	}

	[Theory]
	[InlineData("ENG", "Ad in .. 4")]
	[InlineData("TR", "4 saniye içinde reklam")]
	public void BannerAndInterstitialEveryFiveMinutes(string language, string countdown)
	{
		using Play play = Play.Garage("FirstPlay i 1\nCar0 i 1\nLanguage s " + language);
		Assert.DoesNotContain("Ad: banner shown", play.All);
		string start = play.Run("call MenuScript.OpenScene City", "frames 3");
		Assert.Contains("Ad: banner shown", start);
		Assert.Contains("Ad: interstitial shown", start);
		// Timer 294.8 is just short of the point where the countdown label shows.
		play.Run("set counterInGame.timer 294.8", "frames 1");
		Assert.Equal("False", play.Get("sayac.activeSelf"));
		play.Run("frames 80");
		// The countdown text follows the saved language.
		Assert.Equal(countdown, play.Get("sayac.text"));
		// When the countdown ends an interstitial is shown and the label is hidden again.
		Assert.Contains("Ad: interstitial shown", play.Run("frames 240"));
		Assert.Equal("False", play.Get("sayac.activeSelf"));
	}

	[Fact]
	public void JumpResetAndRepair()
	{
		using Play play = Play.Race("City");
		// J lifts the car to y 10.5.
		play.Run("key J", "frames 1");
		Assert.Equal(10.5f, Car.transform.position.y);
		// A quaternion of about 90 degrees around x stands in for a car that has tipped over.
		Car.transform.rotation = new Quaternion(0.7f, 0, 0, 0.7f);
		play.Run("call ManualResetCar.resetCarButton", "call RepairScript.RepairCar");
		// Reset returns the identity rotation and repair sets repairNow on the controller.
		Assert.Equal("(0.00, 0.00, 0.00, 1.00) True", Car.transform.rotation + " " + Car.repairNow);
	}

	[Theory]
	[InlineData("FreeMode", true)]
	[InlineData("CheckpointMode", false)]
	public void NearMarkersFaceTheCameraOrHide(string mode, bool shown)
	{
		using Play play = Play.Race("City", "", mode);
		play.Run("frames 12");
		Assert.Equal(shown + " True", play.Get("NearMarker.activeSelf") + " " + play.Get("FarMarker.activeSelf"));
		// In free mode the near marker turns to face the camera, here a quaternion with |y| about
		// 1, a half turn around y.
		if (shown) Assert.Equal(1, Mathf.RoundToInt(System.Math.Abs(GameObject.Find("NearMarker").transform.rotation.y)));
		// The far marker keeps the identity rotation in both modes.
		Assert.Equal("(0.00, 0.00, 0.00, 1.00)", play.Get("FarMarker.transform.rotation"));
	}
}
