/*
 * Drives the game through Play's typed commands and checks the garage menus, settings, language,
 * car purchase and customisation, reading state back with get or straight from PlayerPrefs,
 * RCC_Settings and the stub engine. Every test starts from Play.Garage, directly or through
 * Play.Race, which launches from the given prefs text and runs twelve frames past loading. The
 * tests run one after another, as the assembly turns off parallel runs. Each key press is followed
 * by a frame, and each scene change by a few frames, before anything is checked. Disposing each
 * Play also fails the test if the output mentions an exception or a failed command.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PanelsOpenAndBackGoesUpOneLevel()
	{
		using Play play = Play.Garage("Language s TR");
		// The first Escape in the garage brings up the main panel, whose header is checked next.
		play.Run("key Escape", "frames 1");
		Assert.Equal("Araba Sevdası", play.Get("panelHeaderText.text"));
		play.Run("call MenuScript.Options", "frames 1");
		Assert.Equal("Ayarlar", play.Get("panelHeaderText.text"));
		// Escape leaves Options for the main panel, from which Credits opens.
		play.Run("key Escape", "frames 1", "call MenuScript.Credits", "frames 1");
		Assert.Equal("Geliştiriciler", play.Get("panelHeaderText.text"));
		// Back needs no frame: the info panel is already closed and the main buttons shown when
		// the next check runs.
		play.Run("call MenuScript.Back");
		Assert.Equal("False True", play.Get("infoMenu.activeSelf") + " " + play.Get("buttons.activeSelf"));

		// The map menu is opened by hand after CheckpointMode, so the Escape below starts from map
		// selection with CheckPointMode saved as 1.
		play.Run("call MenuScript.Drive", "call MenuScript.CheckpointMode", "call gameModeMenu.SetActive false", "call mapSelectMenu.SetActive true");
		Assert.Equal(1, PlayerPrefs.GetInt("CheckPointMode"));
		// Escape from map selection goes back to the mode menu and clears CheckPointMode to 0; a
		// second Escape goes back to the main buttons.
		play.Run("key Escape", "frames 1");
		Assert.Equal("True False", play.Get("gameModeMenu.activeSelf") + " " + play.Get("mapSelectMenu.activeSelf"));
		Assert.Equal(0, PlayerPrefs.GetInt("CheckPointMode"));
		play.Run("key Escape", "frames 1");
		Assert.Equal("False True", play.Get("gameModeMenu.activeSelf") + " " + play.Get("buttons.activeSelf"));

		// Ninety frames give the scene camera time to come within 0.1 of the garage camera point.
		play.Run("call MenuScript.Garage", "frames 90");
		Assert.Equal("Garaj", play.Get("panelHeaderText.text"));
		Assert.True(Vector3.Distance(GameObject.Find("sceneCamera").transform.position, GameObject.Find("garageCameraTransform").transform.position) < 0.1f);
		play.Run("call MenuScript.Customize", "frames 1");
		Assert.Equal("Özelleştir", play.Get("panelHeaderText.text"));
		// Escape closes the smoke panel and leaves Customize open; each further Escape climbs one
		// level, to the garage and then to the main menu.
		play.Run("call MenuScript.ShowSmokeColor", "key Escape", "frames 1");
		Assert.Equal("False True", play.Get("MenuScript.smokeOn") + " " + play.Get("MenuScript.customizeOn"));
		play.Run("key Escape", "frames 1");
		Assert.Equal("True", play.Get("MenuScript.garageOn"));
		play.Run("key Escape", "frames 1");
		Assert.Equal("False True", play.Get("MenuScript.garageOn") + " " + play.Get("MenuScript.menuOn"));
		Assert.Contains("OpenURL: https://social.example/car-driving-game", play.Run("call MenuScript.Facebook"));
		Assert.Contains("OpenURL: https://store.example/apps/more-games", play.Run("call MenuScript.MoreGames"));
	}

	[Fact]
	public void SettingsApplyAndComeBackAtTheNextGarageLoad()
	{
		using Play play = Play.Garage();
		// An on music toggle means the music is off: Music.isPlaying reads False after it and True
		// once the toggle is cleared, while an on sound toggle pauses AudioListener.
		play.Run("key Escape", "frames 1", "call MenuScript.Options", "set musicToggle.isOn true", "call MenuScript.Music");
		Assert.Equal("False", play.Get("Music.isPlaying"));
		play.Run("set musicToggle.isOn false", "call MenuScript.Music", "set soundToggle.isOn true", "call MenuScript.Sound");
		Assert.Equal("True", play.Get("Music.isPlaying"));
		Assert.True(AudioListener.pause);
		// Control takes the scheme name; the chosen button shows its selected sprite, the other
		// two their plain ones.
		play.Run("call MenuScript.Control Buttons");
		Assert.Equal("buttonsSelected wheel tilt", play.Get("buttonControl.image.sprite") + " " + play.Get("steeringWheelControl.image.sprite") + " " + play.Get("tiltControl.image.sprite"));
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering || RCC_Settings.Instance.useSteeringWheelForSteering);
		// Slider value 1 is saved as Gear 1, and one KMHChanger call switches KMH to MPH.
		play.Run("call MenuScript.Control Tilt", "set gearChangerSlider.value 1", "call MenuScript.GearChanger", "call MenuScript.KMHChanger");
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.Equal(RCC_Settings.Units.MPH, RCC_Settings.Instance.units);
		Assert.Equal("Tilt 1 MPH", PlayerPrefs.GetString("ControlType") + " " + PlayerPrefs.GetInt("Gear") + " " + PlayerPrefs.GetString("Units"));
		// The expected size at level 0 is half the saved 1280x720, and level 2 gives the full 1280
		// width; the race test below expects 960x540 from a saved 1920x1080.
		play.Run("call MenuScript.setQualityLevel 0");
		Assert.Equal((640, 360, 0), (Screen.width, Screen.height, PlayerPrefs.GetInt("QualityLevel")));
		play.Run("call MenuScript.setQualityLevel 2");
		Assert.Equal(1280, Screen.width);

		// After a drift race and the return to the garage, the menu shows the saved gear, units
		// and tilt choice again, and one more KMHChanger call goes back to KMH.
		play.Run("call MenuScript.DriftMode", "frames 3", "call PauseMenu.ReturnMenu", "frames 3");
		Assert.Equal("1 MPH tiltSelected", play.Get("gearChangerSlider.value") + " " + play.Get("KMHChangerText.text") + " " + play.Get("tiltControl.image.sprite"));
		play.Run("call MenuScript.KMHChanger");
		Assert.Equal("KMH", play.Get("KMHChangerText.text"));
	}

	[Fact]
	public void CheckSettingsAppliesSavedSettingsPerScene()
	{
		using (Play play = Play.Garage())
		{
			Assert.Equal(RCC_Settings.ControllerType.Keyboard, RCC_Settings.Instance.controllerType);
			Assert.Equal((1280, 720), (PlayerPrefs.GetInt("ScreenWidth"), PlayerPrefs.GetInt("ScreenHeight")));
		}
		using Play race = Play.Race("City", "FirstPlay i 1\nScreenWidth i 1920\nScreenHeight i 1080\nQualityLevel i 0\nGear i 1\nUnits s MPH\nControlType s Steering Wheel");
		Assert.Equal((960, 540, 0), (Screen.width, Screen.height, QualitySettings.GetQualityLevel()));
		Assert.Equal(RCC_Settings.ControllerType.Mobile, RCC_Settings.Instance.controllerType);
		Assert.Equal(RCC_Settings.Units.MPH, RCC_Settings.Instance.units);
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		// With Gear 1 the race shows the gear control and uses semi-automatic gears; a drift race
		// started from the garage turns the automatic gearbox back on and hides that control.
		race.Run("frames 6");
		Assert.Equal("True True", race.Get("gear.activeSelf") + " " + race.Get("RCC_CarControllerV3.semiAutomaticGear"));
		Assert.False(RCC_Settings.Instance.useAutomaticGear);
		race.Run("call PauseMenu.ReturnMenu", "frames 3", "call MenuScript.DriftMode", "frames 3");
		Assert.True(RCC_Settings.Instance.useAutomaticGear);
		Assert.Equal("False", race.Get("gear.activeSelf"));
	}

	[Fact]
	public void LanguageChangeRelabelsTheMenuAndIsKept()
	{
		using Play play = Play.Garage();
		// changeLanguage saves a code for the language: German gives ALM, and French, which has no
		// texts here, gives ENG.
		play.Run("call languageSystem.changeLanguage German");
		Assert.Equal("FAHRT Erster Tag GEWINNEN", play.Get("driveText.text") + " " + play.Get("dayText.text") + " " + play.Get("rewardText.text"));
		Assert.Equal("ALM", PlayerPrefs.GetString("Language"));
		// The Turkish switch relabels the open Options header and the main texts, while the reward
		// label is expected to keep its German text until the relaunch.
		play.Run("key Escape", "frames 1", "call MenuScript.Options", "call languageSystem.changeLanguage Turkish");
		Assert.Equal("Ayarlar BAŞLA İlk Gün GEWINNEN", play.Get("panelHeaderText.text") + " " + play.Get("driveText.text") + " " + play.Get("dayText.text") + " " + play.Get("rewardText.text"));
		// Relaunch starts again from the prefs file and runs twelve frames, after which the reward
		// label is Turkish too.
		play.Relaunch();
		Assert.Equal("BAŞLA ÖDÜLÜ AL", play.Get("driveText.text") + " " + play.Get("rewardText.text"));
		play.Run("call languageSystem.changeLanguage French");
		Assert.Equal("ENG", PlayerPrefs.GetString("Language"));
	}

	[Fact]
	public void ArrowsCycleCarsWithWrapAndBackShowsTheSavedCar()
	{
		using Play play = Play.Garage();
		// Left from car 0 wraps to car 6, the last of seven; two Rights then go from 6 to 0 to 1,
		// and only the shown car is active.
		play.Run("call MenuScript.Garage", "call CarSelectSystem.LeftArrowButton Car");
		Assert.Equal("6 True False", play.Get("CarSelectSystem.currentCar") + " " + play.Get("Car6.activeSelf") + " " + play.Get("Car0.activeSelf"));
		play.Run("call CarSelectSystem.RightArrowButton Car", "call CarSelectSystem.RightArrowButton Car");
		Assert.Equal("1", play.Get("CarSelectSystem.currentCar"));
		// Back shows the saved car, still car 0, instead of the one browsed to.
		play.Run("call MenuScript.Back");
		Assert.Equal("True False", play.Get("Car0.activeSelf") + " " + play.Get("Car1.activeSelf"));
	}

	[Fact]
	public void FirstLaunchOwnsTwoCarsAndLockedCarsAreBought()
	{
		using Play play = Play.Garage();
		// A first launch saves Car0 and Car1 as owned, car 0 selected, 1000 money and 0 KM.
		Assert.Equal("1 1 0 0 1000 0", string.Join(" ", PlayerPrefs.GetInt("Car0"), PlayerPrefs.GetInt("Car1"), PlayerPrefs.GetInt("Car2"), PlayerPrefs.GetInt("SelectedCar"), PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("KM")));
		play.Run("call MenuScript.Garage", "call CarSelectSystem.RightArrowButton Car", "frames 1", "call PlayerPrefsController.SelectCar");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		play.Run("call CarSelectSystem.RightArrowButton Car", "frames 1");
		Assert.Equal("True True False 5000 10 KM", play.Get("lockImage.activeSelf") + " " + play.Get("buyButton.activeSelf") + " " + play.Get("selectButton.activeSelf") + " " + play.Get("neededMoneyText.text") + " " + play.Get("neededKmText.text"));
		// BuyCar with 1000 of the 5000 needed shows the insufficient money text; three Lefts go
		// from car 2 through 1 and 0 to car 6, which hides it and shows the gift car text.
		play.Run("call PlayerPrefsController.BuyCar");
		Assert.Equal("True", play.Get("insufficientMoneyText.activeSelf"));
		play.Run("call CarSelectSystem.LeftArrowButton Car", "call CarSelectSystem.LeftArrowButton Car", "call CarSelectSystem.LeftArrowButton Car", "frames 1");
		Assert.Equal("False True", play.Get("insufficientMoneyText.activeSelf") + " " + play.Get("giftCarText.activeSelf"));
		// The money label follows the pref on the next frame, even when the pref is changed
		// outside the menus.
		PlayerPrefs.SetInt("Money", 1234);
		play.Run("frames 1");
		Assert.Equal("1234", play.Get("moneyText.text"));
	}

	/// <summary>
	/// Car 2 costs 5000 and needs 10 KM: 4999 lacks money, 9 KM lacks distance, and 5500 with 10 KM
	/// buys it, leaving 500 money while KM is not spent; with FirstPlay saved, the given Money and
	/// KM are expected to stand.
	/// </summary>
	[Theory]
	[InlineData(4999, 10, false)]
	[InlineData(5000, 9, false)]
	[InlineData(5500, 10, true)]
	public void BuyCarNeedsBothMoneyAndKm(int money, int km, bool bought)
	{
		using Play play = Play.Garage("FirstPlay i 1\nCar0 i 1\nMoney i " + money + "\nKM i " + km);
		play.Run("call MenuScript.Garage", "call CarSelectSystem.RightArrowButton Car", "call CarSelectSystem.RightArrowButton Car", "frames 1", "call PlayerPrefsController.BuyCar", "frames 1");
		Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("Car2"));
		Assert.Equal(bought ? money - 5000 : money, PlayerPrefs.GetInt("Money"));
		Assert.Equal(km, PlayerPrefs.GetInt("KM"));
		Assert.Equal(!bought, play.Get("insufficientMoneyText.activeSelf") == "True");
		Assert.Equal(bought, play.Get("selectButton.activeSelf") == "True");
	}

	[Fact]
	public void SpoilersCycleAreSavedAndShownOnTheSpawnedCar()
	{
		using Play play = Play.Garage();
		play.Run("call MenuScript.Garage", "call MenuScript.Customize");
		Assert.Equal("Removed", play.Get("selectSpoilerText.text"));
		// The x argument moves through spoilers instead of cars; Left from the start wraps to
		// spoiler 2 of the three.
		play.Run("call CarSelectSystem.LeftArrowButton x");
		Assert.Equal("2 Select Spoiler", play.Get("BuildCarSystem.currentSpoiler") + " " + play.Get("selectSpoilerText.text"));
		// SelectSpoiler saves the shown index as idSpoiler and relabels the button.
		play.Run("call MenuScript.SelectSpoiler");
		Assert.Equal("2 Selected", PlayerPrefs.GetInt("idSpoiler") + " " + play.Get("selectSpoilerText.text"));
		play.Run("call CarSelectSystem.RightArrowButton x");
		Assert.Equal("0 True False", play.Get("BuildCarSystem.currentSpoiler") + " " + play.Get("Spoiler0.activeSelf") + " " + play.Get("Spoiler2.activeInHierarchy"));
		// On the next car the spoiler button and arrows are hidden and the smoke button sits at
		// (0, 100, 0).
		play.Run("key Escape", "frames 1", "call CarSelectSystem.RightArrowButton Car", "call MenuScript.Customize");
		Assert.Equal("False False (0.00, 100.00, 0.00)", play.Get("selectSpoilerButton.activeSelf") + " " + play.Get("arrowButtons.activeSelf") + " " + play.Get("wheelSmokeButton.transform.position"));
		play.Run("key Escape", "frames 1", "key Escape", "frames 1", "call MenuScript.OpenScene City2", "frames 3");
		// The Player car spawned in City2 shows only the saved spoiler 2.
		BuildCarSystem spawned = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<BuildCarSystem>();
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(spawned.spoilers, s => s.activeInHierarchy));
	}

	/// <summary>
	/// Each row gives, in one language, the labels for the starting spoiler, the next one after
	/// Right, that one once selected, and the starting one again after Left.
	/// </summary>
	[Theory]
	[InlineData("ENG", "Selected", "Removed", "Select Spoiler", "Select Spoiler")]
	[InlineData("ALM", "Ausgewahlt", "Entfernt", "Spoiler Auswahlen", "Spoiler Entfernen")]
	[InlineData("TR", "Seçildi", "Kaldırıldı", "Spoileri Seç", "Spoileri Kaldır")]
	public void SpoilerButtonLabels(string language, string selected, string removed, string select, string remove)
	{
		using Play play = Play.Garage("Language s " + language);
		play.Run("call MenuScript.Garage", "call MenuScript.Customize");
		Assert.Equal(removed, play.Get("selectSpoilerText.text"));
		play.Run("call CarSelectSystem.RightArrowButton x");
		Assert.Equal(select, play.Get("selectSpoilerText.text"));
		play.Run("call MenuScript.SelectSpoiler");
		Assert.Equal(selected, play.Get("selectSpoilerText.text"));
		play.Run("call CarSelectSystem.LeftArrowButton x");
		Assert.Equal(remove, play.Get("selectSpoilerText.text"));
	}

	[Fact]
	public void PaintGoesToCarSpoilersOrSmokeByMode()
	{
		using Play play = Play.Garage();
		ColorChangeSystem paint = Object.FindObjectOfType<ColorChangeSystem>();
		// In the garage a colour goes to the first car material; PickerCallback takes r,g,b, here
		// 0,0,0.5.
		play.Run("call MenuScript.Garage", "call ColorChangeSystem.changeColor Red");
		Assert.Equal(Color.red, paint.materials[0].color);
		play.Run("call ColorChangeSystem.PickerCallback 0,0,0.5");
		Assert.Equal(new Color(0, 0, 0.5f), paint.materials[0].color);
		play.Run("call ColorChangeSystem.changeColor Palette");
		Assert.Equal("True", play.Get("palette.activeSelf"));
		// In Customize the colour goes to spoilerMaterials[1], and after ShowSmokeColor it goes to
		// Car0's smokeColor.
		play.Run("call ColorChangeSystem.changeColor Palette", "call MenuScript.Customize", "call ColorChangeSystem.changeColor Green");
		Assert.Equal(Color.green, paint.spoilerMaterials[1].color);
		play.Run("call MenuScript.ShowSmokeColor", "call ColorChangeSystem.changeColor Blue");
		Assert.Equal("RGBA(0.000, 0.000, 1.000, 1.000) False", play.Get("Car0.smokeColor") + " " + play.Get("palette.activeSelf"));
	}

	[Fact]
	public void WheelSmokePreviewSaveAndSpawnedCarColour()
	{
		using Play play = Play.Garage();
		// ShowSmokeColor turns on Car0 with smoke and exhaust flame as a preview and shows the
		// save button.
		play.Run("call MenuScript.Garage", "call MenuScript.Customize", "call MenuScript.ShowSmokeColor");
		Assert.Equal("True True True True", play.Get("Car0.enabled") + " " + play.Get("Car0.smoke") + " " + play.Get("Car0.exhaustFlame") + " " + play.Get("saveButton.activeSelf"));
		// After SaveCustomize, 170 frames end the smoke and leave smoke mode while Car0 stays
		// enabled; by 20 frames more Car0 is disabled.
		play.Run("call ColorChangeSystem.changeColor Red", "call MenuScript.SaveCustomize", "frames 170");
		Assert.Equal("False False True", play.Get("Car0.smoke") + " " + play.Get("MenuScript.smokeOn") + " " + play.Get("Car0.enabled"));
		play.Run("frames 20");
		Assert.Equal("False", play.Get("Car0.enabled"));
		play.Run("key Escape", "frames 1", "key Escape", "frames 1", "call MenuScript.OpenScene City", "frames 2");
		// The Player car spawned in City takes the saved red smoke.
		Assert.Equal(Color.red, GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().smokeColor);
	}

	[Fact]
	public void PushRegistrationAndAdTextInSavedLanguage()
	{
		using Play play = Play.Garage("Language s ALM");
		// The ad text follows the saved ALM code, not the en-US device culture that Play.Garage
		// sets.
		Assert.Contains("OneSignal: registered app", play.All);
		Assert.Equal("5000 UHR VIDEOS \n GELD VERDIENEN", play.Get("adText.text"));
	}
}
