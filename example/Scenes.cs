// The scenes, built in code as the editor would have laid them out: the objects that the scripts
// look up by name and tag, each script where its GetComponent calls expect it, its public fields filled.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is a builder method that Engine.Load runs while Engine.building is set, so no Awake
/// or OnEnable fires during construction. Scripts wake only after the whole scene exists, with
/// their fields filled, because every builder ends with Fill.
/// </summary>
static class Scenes
{
	// Assets: made once and kept across scenes.
	static readonly Material[] carMaterials = Enumerable.Range(0, 7).Select(i => new Material { name = "Car" + i }).ToArray();
	static readonly Material[] spoilerMaterials = { new Material { name = "Spoiler1" }, new Material { name = "Spoiler2" } };
	/// <summary>
	/// Six sprites in the order given, a plain and a selected one for each steering choice. The
	/// same array goes to MenuScript in the garage and to PauseMenu in races.
	/// </summary>
	static readonly Sprite[] controlSprites = "tilt tiltSelected wheel wheelSelected buttons buttonsSelected".Split(' ').Select(n => new Sprite { name = n }).ToArray();
	static readonly Color[] swatches = { Color.black, Color.white, Color.red, Color.blue, new Color(1, 0.5f, 0), Color.green };

	public static void Register()
	{
		// Cleared first so that each launch starts from the same table. The scenes are registered
		// in this order, and Engine.Load uses that position as the level it passes with
		// OnLevelWasLoaded: Loading 0, Garage 1, City 2, and so on up to DriftArena 6.
		Engine.scenes.Clear();
		Engine.scenes["Loading"] = Loading;
		Engine.scenes["Garage"] = Garage;
		// The five race scenes share one builder, which tells them apart by
		// Application.loadedLevelName; Engine.Load sets that just before it calls the builder.
		foreach (string scene in new[] { "City", "City With Traffic", "City2", "City2 With Traffic", "DriftArena" })
			Engine.scenes[scene] = Race;
	}

	static void Loading()
	{
		// The loading scene is only a Text under Canvas and the Scripts object, tagged Scripts,
		// whose loading script is handed that Text.
		Text text = Make<Text>("loadingText", Make("Canvas"));
		Make("Scripts", null, "Scripts").AddComponent<languageSystemForLoading>().loadingText = text;
	}

	static void Garage()
	{
		GameObject scripts = Make("Scripts", null, "Scripts");
		Make("Music", null, "Music").AddComponent<AudioSource>().Play();
		Make("UnityAdsTimer").AddComponent<unityAdsTimer>();
		// The camera's Animator is added further down and handed to MenuScript.
		GameObject sceneCamera = Make("sceneCamera");
		// Position markers that scripts reach by name: Fill hands an object to any public field
		// named after it, so a Transform field called firstCamTransform receives this object's
		// Transform.
		Spot("firstCamTransform", 0, 2, -8);
		Spot("garageCameraTransform", 4, 1.5f, -5);
		Spot("customizeCamTransform", -3, 1, -4);
		Spot("wheelSmokeTransform", 2, 0.5f, -2);
		// Seven garage cars, Car0 to Car6, at the scene root, untagged and with their controllers
		// disabled.
		GameObject[] cars = Enumerable.Range(0, 7).Select(i => Car(i, null, false)).ToArray();

		// Everything the scripts look up by field name hangs under this Canvas, and Fill also
		// makes any missing object here.
		GameObject canvas = Make("Canvas");
		Texts(canvas, "panelHeaderText kmText moneyText");
		GameObject buttons = Make("buttons", canvas);
		Texts(buttons, "driveText optionsText creditsText garageText moreGamesText");
		Make("dailyRewardButton", canvas);
		Button video = Press("Button_WatchVideo", canvas);
		video.gameObject.AddComponent<Animation>();
		Make<Text>("adText", video.gameObject).gameObject.AddComponent<languageSystemForAd>();
		// Made inactive; Engine.Load wakes only objects active in the hierarchy, so scripts on
		// this object and its children get no Awake until something activates it.
		Make("advertisementPanel", canvas, null, false);

		GameObject garage = Make("garageMenu", canvas);
		Texts(garage, "carText");
		Texts(Press("selectButton", garage).gameObject, "selectText");
		Texts(Press("buyButton", garage).gameObject, "buyText");
		Texts(Press("customizeButton", garage).gameObject, "customizeText");
		Texts(Make("selectedIcon", garage), "selectedText");
		Make<Image>("lockImage", garage);
		GameObject needs = Make<Image>("requirementsPanel", garage).gameObject;
		Texts(needs, "toUnlockText neededMoneyText orText reachText neededKmText");
		Texts(Make("giftCarText", needs), "fiveDayText");
		Make<Text>("insufficientMoneyText", garage).gameObject.SetActive(false);
		Make("arrowButtons", garage);
		Make("colors", garage);
		Make("palette", garage, null, false);

		// The customize menu starts hidden, so all its children count as inactive in the hierarchy
		// even though most are made active themselves.
		GameObject customize = Make("customizeMenu", canvas, null, false);
		Make<Text>("selectSpoilerText", Press("selectSpoilerButton", customize).gameObject);
		Texts(Make("wheelSmokeButton", customize), "wheelSmokeText");
		Texts(Make("saveButton", customize, null, false), "saveText");
		Make("selectSpoilerButtonTransform", customize).transform.position = new Vector3(0, 100, 0);
		Make("wheelSmokeButtonTransform", customize).transform.position = new Vector3(0, 50, 0);

		GameObject options = Make("optionsMenu", canvas);
		Texts(options, "settingsText languageText soundText controlsText gearText onText offText graphicText lowText mediumText highText unitsText KMHChangerText");
		ControlButtons(options);
		Texts(Make("infoMenu", canvas), "aboutUsText");
		Texts(Make("gameModeMenu", canvas, null, false), "checkPointModeText freeModeText trafficModeText driftModeText");
		Texts(Make("mapSelectMenu", canvas, null, false), "city1 city2");
		Texts(Make("loadingScreen", canvas, null, false), "loadingText");

		GameObject daily = Make("dailyRewardPanel", canvas);
		Make("giftCarPanel", daily);
		Make("moneyPanel", daily);
		// Day1 to Day7, each holding a rewardButton with a rewardText, then a dayText and an Image
		// added further down. Because the names repeat, any lookup by name, Fill's included, finds
		// the Day1 one first.
		GameObject[] dayObjects = Enumerable.Range(1, 7).Select(i => Make("Day" + i, daily)).ToArray();
		GameObject[] rewardButtons = dayObjects.Select(d => Press("rewardButton", d).gameObject).ToArray();
		Text[] rewardTexts = rewardButtons.Select(b => Make<Text>("rewardText", b)).ToArray();

		// The scripts are added in this order, which becomes the order of their Awake, Start and
		// Update calls, since the engine visits components in creation order.
		MenuScript menu = scripts.AddComponent<MenuScript>();
		CarSelectSystem select = scripts.AddComponent<CarSelectSystem>();
		PlayerPrefsController prefs = scripts.AddComponent<PlayerPrefsController>();
		ColorChangeSystem paint = scripts.AddComponent<ColorChangeSystem>();
		languageSystem language = scripts.AddComponent<languageSystem>();
		dailyRewardSystem reward = scripts.AddComponent<dailyRewardSystem>();
		scripts.AddComponent<CheckSettings>();
		scripts.AddComponent<UnityAdsExample>().gameId = "1234567";
		Unityads ads = scripts.AddComponent<Unityads>();
		scripts.AddComponent<bildirimatma>();
		scripts.AddComponent<ShowAdv>();

		// Fields set by hand here are those Fill cannot infer: arrays, plain values and references
		// whose field name matches no object.
		menu.menuOn = true;
		menu.cameraAnimator = sceneCamera.AddComponent<Animator>();
		menu.controlSprites = controlSprites;
		select.cars = cars;
		// One entry per car index: index 0 belongs to Car0 and index 6 to Car6. The first two cars
		// need nothing, while index 3, for example, pairs 10000 with 25 km for Car3.
		prefs.neededMoney = new[] { 0, 0, 5000, 10000, 20000, 40000, 100000 };
		prefs.neededKm = new[] { 0, 0, 10, 25, 50, 100, 500 };
		paint.materials = carMaterials;
		paint.spoilerMaterials = spoilerMaterials;
		paint.colors = swatches;
		language.settingsPanel = options;
		language.dailyRewardsPanel = daily;
		// Each day object also gets a dayText, created here after its rewardButton and rewardText.
		language.days = dayObjects.Select(d => Make<Text>("dayText", d)).ToArray();
		language.winRewardButtonsText = rewardTexts;
		reward.mainButtons = buttons;
		reward.winRewardButtons = rewardButtons;
		reward.winRewardTexts = rewardTexts;
		reward.rewardPanels = dayObjects.Select(d => d.AddComponent<Image>()).ToArray();
		ads.showVideoButton = video;
		ads.zoneId = "rewardedVideo";
		// Fill runs last so it only meets the fields still null after the assignments above. It
		// walks the components on Scripts in the order they were added.
		foreach (Component c in scripts.GetComponents<Component>()) Fill(c, canvas);
	}

	// City, City2 (with or without traffic) and the DriftArena.
	static void Race()
	{
		// Engine.Load sets this before this builder runs, so it names the scene being built.
		bool arena = Application.loadedLevelName == "DriftArena";
		// The car prefabs sit under an inactive root, so they never wake. A spawned copy is
		// detached from that root by Instantiate and, being active itself, comes alive at once.
		GameObject prefabs = Make("Prefabs", null, null, false);
		GameObject[] cars = Enumerable.Range(0, 7).Select(i => Car(i, prefabs, true)).ToArray();
		GameObject scripts = Make("Scripts", null, "Scripts");
		Make("Music", null, "Music").AddComponent<AudioSource>().Play();
		GameObject mainCamera = Spot("MainCamera", 0, 3, -10);
		GameObject spawnPoint = Spot("SpawnPoint", 0, 0.5f, 0);
		GameObject checkpoints = Make("CheckPoints");
		// Three checkpoints tagged Check Point, of which only CheckPoint0 starts active.
		for (int i = 0; i < 3; i++) Make("CheckPoint" + i, checkpoints, "Check Point", i == 0);
		GameObject bonuses = Make("MoneyBonus");
		Make("Bonus1", bonuses);
		Make("Bonus2", bonuses);
		// Only the city scenes get the two markers whose LookAtTarget is given the main camera.
		if (!arena)
		{
			Spot("NearMarker", 0, 0, 20).AddComponent<LookAtTarget>().cameraObject = mainCamera;
			Spot("FarMarker", 0, 0, 100).AddComponent<LookAtTarget>().cameraObject = mainCamera;
		}

		GameObject canvas = Make("Canvas");
		GameObject hud = Make("RCCCanvas", canvas);
		hud.AddComponent<Canvas>();
		Texts(hud, "distanceText sayac " + (arena ? "CurrentPoint_Text TotalPoint_Text TimeLeft_Text" : "Fly_Text"));
		Make("gear", hud);
		Make("handbrake", hud).transform.position = new Vector3(50, 0, 0);
		Make("resetButton", hud);
		GameObject pause = Make("pauseCanvas", canvas, null, false);
		pause.AddComponent<Canvas>();
		Texts(pause, "gamePausedText resumeTest restartText returnToMenuText languageText creditsText controlsText rateUsText");
		ControlButtons(pause);
		// The results canvas starts active only in the arena, which is also the only scene that
		// gets GameOverMenu and Unityads below.
		GameObject results = Make("gameOverCanvas", canvas, null, arena);
		results.AddComponent<Canvas>();
		Texts(results, "scoreText totalScoreText moneyEarnedText earnedMoneyText highScoreText");
		Text highScore = Make<Text>("HighScore_Value", results);
		Button video = Press("Button_WatchVideo", results);
		video.gameObject.AddComponent<Animation>();
		Texts(Make("loadingScreen", canvas, null, false), "loadingText");

		CarSpawner spawner = scripts.AddComponent<CarSpawner>();
		spawner.cars = cars;
		spawner.spawnTransform = spawnPoint.transform;
		scripts.AddComponent<GameModeController>().checkpointObjects = checkpoints;
		scripts.AddComponent<ModeDetector>().moneyBonus = bonuses;
		scripts.AddComponent<PauseMenu>().controlSprites = controlSprites;
		scripts.AddComponent<CheckSettings>();
		scripts.AddComponent<counterInGame>();
		scripts.AddComponent<ShowAdv>();
		scripts.AddComponent<languageSystemForPause>();
		scripts.AddComponent<ManualResetCar>();
		scripts.AddComponent<RepairScript>();
		if (arena)
		{
			scripts.AddComponent<GameOverMenu>().highScoreText = highScore;
			scripts.AddComponent<Unityads>().showVideoButton = video;
		}
		// As in the garage, Fill completes the Scripts components last; any object it has to make
		// goes under the top Canvas, not under the HUD.
		foreach (Component c in scripts.GetComponents<Component>()) Fill(c, canvas);
	}

	// A car: in the garage the model with its spoilers; in a race the player's prefab with its scripts.
	static GameObject Car(int index, GameObject parent, bool race)
	{
		// Race cars are tagged Player and keep their controller enabled; garage cars are left
		// untagged with the controller disabled.
		GameObject car = Make("Car" + index, parent, race ? "Player" : "Untagged");
		car.AddComponent<RCC_CarControllerV3>().enabled = race;
		// Even indices 0, 2, 4 and 6 carry a spoiler, so four of the seven cars do.
		bool spoiler = index % 2 == 0;
		car.AddComponent<hasSpoiler>().Spoiler = spoiler;
		if (spoiler)
		{
			GameObject body = Make("Body", car);
			// Only spoiler cars get a Body holding BuildCarSystem and three inactive spoilers,
			// Spoiler0 to Spoiler2.
			body.AddComponent<BuildCarSystem>().spoilers = Enumerable.Range(0, 3).Select(i => Make("Spoiler" + i, body, null, false)).ToArray();
		}
		if (race)
		{
			car.AddComponent<CarDrifting>();
			car.AddComponent<DistanceCalculator>();
			car.AddComponent<CarJumper>();
			car.AddComponent<checkpointSystem>();
			// These are children of the car, so an Instantiate copy of the prefab carries them
			// along.
			Make("FlyDetector", car).AddComponent<FlyingCar>().detector = true;
			Make("TrafficSpawner", car).AddComponent<TSTrafficSpawner>();
		}
		return car;
	}

	/// <summary>
	/// Parent and tag are set before SetActive so that activeInHierarchy already reflects the
	/// parent. While a scene builds, SetActive only records the flag.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		g.SetActive(active);
		return g;
	}
	static T Make<T>(string name, GameObject parent) where T : Component, new() { return Make(name, parent).AddComponent<T>(); }
	/// <summary>
	/// The names are split on single spaces, and each word becomes a child object holding a Text.
	/// </summary>
	static void Texts(GameObject parent, string names) { foreach (string name in names.Split(' ')) Make<Text>(name, parent); }
	/// <summary>
	/// Adds an Image first, then the Button, both on a new child of parent.
	/// </summary>
	static Button Press(string name, GameObject parent)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<Image>();
		return g.AddComponent<Button>();
	}
	// The three steering choices of the settings and pause panels, with their labels.
	static void ControlButtons(GameObject panel)
	{
		Texts(Press("tiltControl", panel).gameObject, "tiltControlText");
		Texts(Press("steeringWheelControl", panel).gameObject, "steeringWheelControlText");
		Texts(Press("buttonControl", panel).gameObject, "buttonsControlText");
	}
	/// <summary>
	/// A root object placed at the given position, used for the camera, markers and spawn point.
	/// </summary>
	static GameObject Spot(string name, float x, float y, float z)
	{
		GameObject g = Make(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// Fills what the editor would for every field still empty: an array empty, a string "", a reference
	// the object named after the field (found, or made under parent), a reference to one of the game's
	// scripts that script in the scene.
	static void Fill(Component script, GameObject parent)
	{
		// Only public instance fields that read null are filled. Value types, and fields given a
		// value above or by an initialiser, are left alone.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) is null))
		{
			Type type = f.FieldType;
			// The first object of that name anywhere in the scene, including inactive ones and car
			// parts.
			GameObject found = Engine.objects.FirstOrDefault(g => g.name == f.Name);
			// Arrays become empty whatever their name.
			if (type.IsArray) f.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
			else if (type == typeof(string)) f.SetValue(script, "");
			else if (found == null && typeof(MonoBehaviour).IsAssignableFrom(type) && type.Namespace == null)
				f.SetValue(script, Engine.objects.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null));
			else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				found ??= Make(f.Name, parent);
				f.SetValue(script, type == typeof(GameObject) ? found : found.GetComponent(type) ?? found.AddComponent(type));
			}
		}
	}
}
