// The game's four scenes as the editor would hold them: the objects the scripts look up or are
// given, under the names they use, with their inspector fields filled. Art is left blank.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The race scenes build the cars in this order under Vehicles; the menu's car picker uses its
	/// own order.
	/// </summary>
	public static readonly string[] carNames = { "Mini_Cooper", "Lord_Bruno", "Van", "Lamborghini_350GT", "Aston_Martin_DB5" };

	/// <summary>
	/// Scene indexes follow the order of these calls, so MainMenu is 0, the scene Program.Start
	/// loads; the race scenes differ only in the level logic type and the wayPointAdditions array.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenuScene);
		Engine.AddScene("SilverHills", () => RaceScene(typeof(LevelLogic), new[] { 4, 6, 8 }));
		Engine.AddScene("DecayedHills", () => RaceScene(typeof(LevelLogicV2), new[] { 4, 6, 7, 8 }));
		Engine.AddScene("WhiteHills", () => RaceScene(typeof(LevelLogicV3), new[] { 4, 5, 6, 8 }));
	}

	/// <summary>
	/// Objects made while Engine.building is set get no Awake or OnEnable from Refresh: LoadScene
	/// refreshes the roots once the builder returns, so every scene object wakes with its fields
	/// already filled.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent, string spriteName, bool active = true)
	{
		UISprite sprite = Obj(name, parent, active).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>A button object named after its handler, sending it to target on a click.</summary>
	static GameObject Button(string function, GameObject parent, GameObject target, bool active = true)
	{
		GameObject button = Obj(function, parent, active);
		// Program.Clickable reads this collider's enabled flag, and UIButton.isEnabled switches
		// the same flag.
		button.AddComponent<Collider>();
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return button;
	}

	static GameObject Panel(string name, GameObject parent, GameObject target, bool active, params string[] buttons)
	{
		GameObject panel = Obj(name, parent, active);
		// A null target falls back to the panel itself: the GameOver panel passes null, so its
		// MainMenu, Restart and Missions buttons message the GameOver object, where the GameOver
		// script sits.
		foreach (string function in buttons) Button(function, panel, target ? target : panel);
		return panel;
	}

	static T Service<T>(string name) where T : MonoBehaviour, new() { return Obj(name).AddComponent<T>(); }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void MainMenuScene()
	{
		GameObject root = Obj("UI Root");
		GameObject camera = Obj("Camera", root);
		// MainMenu sits on the root, and nearly every button below names root as its target, so
		// MainMenu receives the handler named by each button.
		MainMenu menu = root.AddComponent<MainMenu>();

		// The services are roots of their own with one stub component each; MainMenu is given
		// their objects, and InAppService also gets the toast panel at the end.
		InAppService inApp = Service<InAppService>("InAppManager");
		menu.InAppManager = inApp.gameObject;
		menu.AdMobMang = Service<AdService>("AdMobMang").gameObject;
		menu.RateUsAndroid = Service<RateUsService>("RateUsAndroid").gameObject;
		menu.TwitterManager = Service<TwitterService>("TwitterManager").gameObject;
		menu.FBManager = Service<FacebookService>("FBManager").gameObject;

		menu.mainMenu = Panel("Anchor-Main", camera, root, true, "Play", "Settings", "HelpMenu", "StoreOnClick", "HighScore",
			"facebookOnClick", "twitterOnClick", "RescueOnClick", "EndlessOnClick");
		positionAnimation title = Label("Title", menu.mainMenu).gameObject.AddComponent<positionAnimation>();
		title.transform.localPosition = new Vector3(0, 300, 0);
		title.toPos = new Vector2(0, 200);
		title.decreaseY = true;
		title.speed = 20;
		title.waitTime = 0.5f;

		menu.settingMenu = Obj("Anchor-Setting", camera, false);
		GameObject settings = Panel("Panel", menu.settingMenu, root, true, "ResetSettings", "Back");
		// Each slider's VolumeSlider and UISlider share one object, because UISlider sends
		// OnSliderChange only to its own object; "MUSIC" names the music slider and its saved key,
		// "SOUND" the other.
		foreach (string key in new[] { "MUSIC", "SOUND" })
		{
			GameObject slider = Obj(key == "MUSIC" ? "Slider-Music" : "Slider-Sound", settings);
			VolumeSlider volume = slider.AddComponent<VolumeSlider>();
			volume.slider = slider.AddComponent<UISlider>();
			volume.prefKey = key;
		}
		menu.KmBtn = Button("KmBtnPressed", settings, root);
		menu.MilesBtn = Button("MilesBtnPressed", settings, root);
		menu.tiltBtn = Button("tiltBtnPressed", settings, root);
		menu.touchBtn = Button("touchBtnPressed", settings, root);

		menu.helpMenu = Panel("Anchor-Help", camera, root, false, "Back");
		menu.exitMenu = Panel("Anchor-Exit", camera, root, false, "Exit", "dontExit");

		menu.storeMenu = Panel("Anchor-Store", camera, root, false, "RemoveAdOnClick", "StarterInAppOnClick", "SuperInAppOnClick",
			"MegaInAppOnClick", "SuperMegaInAppOnClick", "JumboInAppOnClick", "TwitterInAppPopupOnClick", "FBFreeGemPopupOnClick", "BackFromStore");
		// Every popup is an inactive child of the store with its own InAppBackBtnClick button, so
		// Program.Click needs the open popup to tell them apart.
		menu.removeAdPopup = Panel("RemoveAdPopup", menu.storeMenu, root, false, "RemoveAdBuyOnClick", "InAppBackBtnClick");
		menu.StarterInAppPopup = Panel("StarterInAppPopup", menu.storeMenu, root, false, "StarterBuyOnClick", "InAppBackBtnClick");
		menu.SuperInAppPopup = Panel("SuperInAppPopup", menu.storeMenu, root, false, "SuperBuyOnClick", "InAppBackBtnClick");
		menu.MegaInAppPopup = Panel("MegaInAppPopup", menu.storeMenu, root, false, "MegaBuyOnClick", "InAppBackBtnClick");
		menu.SuperMegaInAppPopup = Panel("SuperMegaInAppPopup", menu.storeMenu, root, false, "SuperMegaBuyOnClick", "InAppBackBtnClick");
		menu.JumboInAppPopup = Panel("JumboInAppPopup", menu.storeMenu, root, false, "JumboBuyOnClick", "InAppBackBtnClick");
		menu.TwitterInAppPopup = Panel("TwitterInAppPopup", menu.storeMenu, root, false, "twitterForGems", "InAppBackBtnClick");
		menu.FBInAppPopup = Panel("FBInAppPopup", menu.storeMenu, root, false, "fbForGems", "InAppBackBtnClick");

		menu.gameSelector = Panel("Anchor-CarSelector", camera, root, false, "previousCarBtn", "nextCarBtn", "Back");
		Obj("CarSelection", menu.gameSelector).AddComponent<CarSelection>();
		// cars, carsUnlocked and prices line up by index in this order: Mini_Cooper at 0 is
		// unlocked and free, Van costs 150, Lord_Bruno 300, Lamborghini_350GT 450 and
		// Aston_Martin_DB5 600.
		string[] pickerOrder = { "Mini_Cooper", "Van", "Lord_Bruno", "Lamborghini_350GT", "Aston_Martin_DB5" };
		menu.cars = pickerOrder.Select((name, i) =>
		{
			// Each car sits under its own Anchor_i, named by picker index, with a sprite named
			// after the car.
			GameObject anchor = Obj("Anchor_" + i, menu.gameSelector);
			anchor.AddComponent<UIAnchor>();
			GameObject car = Obj(name, anchor);
			Sprite("Sprite", car, name);
			return car;
		}).ToArray();
		menu.carsUnlocked = new[] { true, false, false, false, false };
		menu.prices = new[] { 0, 150, 300, 450, 600 };
		// The Lock object starts hidden and holds the price label and the carUnlock button.
		menu.lockImage = Obj("Lock", menu.gameSelector, false);
		menu.priceLabel = Label("Price", menu.lockImage);
		Button("carUnlock", menu.lockImage, root);
		// nextButton's UIButton switches its collider, which decides whether carSelectorNext can
		// be clicked.
		menu.nextButton = Button("carSelectorNext", menu.gameSelector, root).AddComponent<UIButton>();
		menu.gemCountLabel = Label("Gems", menu.gameSelector);

		menu.TrackSelectorUI = Panel("Anchor-Track", camera, root, false, "SilverHillSelected", "BackFromTrackSelector");
		// Both the locked and the unlocked panel of each track start active here.
		menu.DecayedHillLocked = Panel("DecayedHillLocked", menu.TrackSelectorUI, root, true, "PurchaseDecayedHill");
		menu.DecayedHillUnlocked = Panel("DecayedHillUnlocked", menu.TrackSelectorUI, root, true, "DecayedHillSelected");
		menu.WhiteHillLocked = Panel("WhiteHillLocked", menu.TrackSelectorUI, root, true, "PurchaseWhiteHills");
		menu.WhiteHillUnlocked = Panel("WhiteHillUnlocked", menu.TrackSelectorUI, root, true, "WhiteHillSelected");
		menu.GemsCountTrackLabel = Label("Gems", menu.TrackSelectorUI);

		menu.acheivemntSelector = Panel("Anchor-Missions", camera, root, false, "SelectComplexityLevel", "BackFromMission");
		menu.currentLevelLabel = Label("Level", menu.acheivemntSelector);
		menu.LevelSelectorScrollView = Obj("ScrollView", menu.acheivemntSelector);
		menu.LevelSelectorScrollView.AddComponent<UIPanel>();
		// Button first names each mission after its handler, BtnOnClick; the rename to
		// Acheivement_i follows, and the null target sends the click to the mission's own object,
		// where AcheivemntBtnAction sits.
		for (int i = 1; i <= 25; i++)
		{
			GameObject mission = Button("BtnOnClick", menu.LevelSelectorScrollView, null);
			mission.name = "Acheivement_" + i;
			// Achievements has 25 titles, so i - 1 runs from 0 to 24 and fits it exactly.
			Label("Label", mission, Constants.Achievements[i - 1]);
			AcheivemntBtnAction action = mission.AddComponent<AcheivemntBtnAction>();
			// The lock and highlight sprites start hidden.
			action.disableWidget = Sprite("Disable", mission, "lock", false);
			action.selectedWidget = Sprite("Selected", mission, "highlight", false);
		}
		menu.LevelSelectPopup = Panel("LevelSelectPopup", menu.acheivemntSelector, root, false, "EasyLevelBtn", "HardLevelBtn", "EasyhardSideClick");

		menu.loadingContent = Obj("Anchor-Loading", camera, false);
		menu.loadingBar = Obj("LoadingBar", menu.loadingContent).AddComponent<UISlider>();
		Label("Dots", menu.loadingContent).gameObject.AddComponent<LoadingDots>();

		menu.ToastPopUp = Panel("Toast", camera, root, false, "ToastSideClick");
		// InAppService shows its toast through this panel and label.
		inApp.toastPopup = menu.ToastPopUp;
		inApp.toastLabel = Label("Label", menu.ToastPopUp);
		menu.GTAdGameObj = Panel("HouseAd", camera, root, true, "GTAdClosed");
	}

	static void RaceScene(System.Type levelLogicType, int[] wayPointAdditions)
	{
		GameObject cameraObject = Obj("Main Camera");
		// The tag lets Camera.main, which looks objects up by "MainCamera", find this camera.
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0, 5, -10);
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<CamSmoothFollow>();
		cameraObject.AddComponent<CameraMovement>();
		ShakeCamera shaker = cameraObject.AddComponent<ShakeCamera>();
		Obj("Cloud").AddComponent<CloudRotate>();

		// Prefabs stays inactive, so Refresh never wakes the effect and track-piece objects kept
		// under it.
		GameObject prefabs = Obj("Prefabs", null, false);
		EffectGeneration effects = Obj("EffectGenerator").AddComponent<EffectGeneration>();
		effects.gemEffect = Obj("GemEffect", prefabs);
		effects.healthEffect = Obj("HealthEffect", prefabs);

		GameObject hudObject = Obj("HUD");
		HUDValues hud = hudObject.AddComponent<HUDValues>();
		// The badge sprite is named after the logic type, for example "badge-LevelLogicV2" in
		// DecayedHills.
		hud.badgeSprite = Sprite("Badge", hudObject, "badge-" + levelLogicType.Name);
		hudObject.AddComponent<ThumbChanger>().thumbSprite = Sprite("Thumb", hudObject, "");
		hudObject.AddComponent<UIController>();
		Button("PauseOnClick", hudObject, hudObject);
		GameObject fps = Obj("FPS", hudObject);
		fps.AddComponent<GUIText>();
		fps.AddComponent<FramesPerSecond>();
		GameObject warning = Obj("Warning", hudObject);
		GameObject vehicles = Obj("Vehicles");
		// The health button starts hidden and targets Vehicles with includeChildren, so one click
		// sends RecoverCompleteHealth to Vehicles and every car under it.
		GameObject healthButton = Button("RecoverCompleteHealth", hudObject, vehicles, false);
		healthButton.GetComponent<UIButtonMessage>().includeChildren = true;
		GameObject passengers = Obj("Passengers", hudObject);
		// All five cars share these three passenger seats, as they share the warning, the health
		// button and the shaker.
		SpriteRenderer[] seats = Enumerable.Range(1, 3).Select(i => Obj("Passenger_" + i, passengers).AddComponent<SpriteRenderer>()).ToArray();

		// GameOver is an inactive root; GameLogics.EndRun activates it and sends it the run's
		// totals.
		GameObject over = Panel("GameOver", null, null, false, "MainMenu", "Restart", "Missions");
		GameOver gameOver = over.AddComponent<GameOver>();
		over.AddComponent<AudioSource>().clip = Clip("count-up");
		gameOver.distanceLabel = Label("Distance", over);
		gameOver.gemsLabel = Label("Gems", over);
		gameOver.healthLabel = Label("HealthKits", over);
		gameOver.TotalScoreLabel = Label("Total", over);
		// The completed and incomplete menus and the four condition rows start hidden; they go to
		// the level logic below.
		GameObject completed = Obj("CompletedMenu", over, false);
		Obj("Star", completed).AddComponent<AnimateStar>();
		GameObject incomplete = Obj("InCompleteMenu", over, false);
		GameObject[] conditions = Enumerable.Range(1, 4).Select(i =>
		{
			GameObject row = Obj("Condition_" + i, incomplete, false);
			Sprite("Sprite", row, "");
			Label("Label", row);
			return row;
		}).ToArray();

		GameObject[] cars = carNames.Select(name =>
		{
			// Every car starts inactive and tagged PlayerCar; VehicleActivator receives them in
			// carNames order.
			GameObject car = Obj(name, vehicles, false);
			car.tag = "PlayerCar";
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			Animator animator = car.AddComponent<Animator>();
			car.AddComponent<AnimationController>().animator = animator;
			CarCollisionTester tester = car.AddComponent<CarCollisionTester>();
			tester.car = car.AddComponent<CarControl>();
			tester.pessangers = seats;
			tester.minorCollisionSound = Clip("minor-crash");
			tester.majorCollisionSound = Clip("major-crash");
			tester.engineSmoke = Obj("Smoke", car);
			tester.animator = animator;
			tester.WarningSign = warning;
			tester.healthRecoverBtn = healthButton;
			tester.cameraShaker = shaker;
			car.AddComponent<GameLogics>().gameOverPanel = over;
			// GameLogics finds "MAIN" by name when it restarts a car after a crash.
			Obj("MAIN", car).AddComponent<CarMain>();
			Obj("Front", car).transform.localPosition = new Vector3(2, 0, 0);
			return car;
		}).ToArray();
		Obj("VehicleActivator").AddComponent<VehicleActivator>().vehicles = cars;

		TrackGenerator tracks = Obj("TrackGenerator").AddComponent<TrackGenerator>();
		tracks.trackPatches = Enumerable.Range(1, 4).Select(i => Obj("Set_0" + i, prefabs)).ToArray();
		tracks.addPointIndexes = new[] { 1, 2, 5, 6 };
		tracks.removePointIndexes = new[] { 3, 4, 7, 8 };
		// GameLogics reads the number after "_" in each name, so WayPoint_1 to WayPoint_8 must
		// keep that form; they lie 50 apart on x, WayPoint_3 at (150, 0, 0).
		for (int i = 1; i <= 8; i++)
		{
			GameObject wayPoint = Obj("WayPoint_" + i);
			wayPoint.tag = "WayPoint";
			wayPoint.AddComponent<Collider>();
			wayPoint.transform.position = new Vector3(50 * i, 0, 0);
		}
		// Three gems and, as the fourth, one health kit, which alone gets the Health tag and
		// isHealth set.
		for (int i = 1; i <= 4; i++)
		{
			GameObject pickup = Obj(i < 4 ? "Gem_" + i : "HealthKit_1");
			pickup.AddComponent<Collider>();
			RotateGem rotateGem = pickup.AddComponent<RotateGem>();
			rotateGem.gemSound = Clip("gem");
			rotateGem.healthSound = Clip("health");
			rotateGem.isHealth = i == 4;
			if (i == 4) pickup.tag = "Health";
		}

		// The three level logic scripts share these fields; the track pieces are named after theirs.
		GameObject logicObject = Obj("LevelLogic");
		// AddComponent is generic and the type is only known at run time, so the method is closed
		// over levelLogicType by reflection; the new component comes back as object, hence the
		// cast.
		Behaviour logic = (Behaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(levelLogicType).Invoke(logicObject, null);
		var fields = new System.Collections.Generic.Dictionary<string, object> {
			{ "completedMenu", completed }, { "inCompleteMenu", incomplete }, { "hud", hud },
			{ "completeText", Label("CompleteText", completed) }, { "compliment", Label("Compliment", completed) },
			{ "compliments", new[] { "Great drive!", "Well done!", "Superb!" } },
			{ "WonBadge", Sprite("WonBadge", completed, "") }, { "LostBadge", Sprite("LostBadge", incomplete, "") },
			{ "EmptyMsg", Obj("EmptyMsg", incomplete) }, { "LostConditions", conditions }, { "wayPointAdditions", wayPointAdditions },
		};
		// Each public field of the logic type is matched by name: listed names get their value,
		// any other GameObject field gets a new root object named after the field, and other
		// fields stay as the type sets them.
		foreach (System.Reflection.FieldInfo field in levelLogicType.GetFields())
		{
			if (fields.ContainsKey(field.Name)) field.SetValue(logic, fields[field.Name]);
			else if (field.FieldType == typeof(GameObject)) field.SetValue(logic, Obj(field.Name));
		}
		// Only a logic component that is a LevelLogic gets the extra tracks and the three ground
		// heights; for any other the builder ends here.
		LevelLogic silverHills = logic as LevelLogic;
		if (silverHills == null) return;
		silverHills.additionalTracks = new[] { Obj("AdditionalTrack_1", null, false), Obj("AdditionalTrack_2", null, false) };
		silverHills.groundYAddition = new[] { 0f, -5f, -10f };
	}
}
