// The scenes, in build order: each builder makes the objects its scripts use, blank, and wires
// their fields and inspector values as the scene would.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Taxi Selection", TaxiSelection);
		Engine.AddScene("Level Selection", LevelSelection);
		Engine.AddScene("Prisnor Transporter", Level);
		Engine.AddScene("Chasing", Level);
		Engine.AddScene("Game Over", GameOver);
		Engine.AddScene("Main Menu", MainMenu);
		Engine.AddScene("Vehicle Selection", VehicleSelection);
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var o = new GameObject(name);
		o.transform.SetParent(parent?.transform);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Hidden(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	/// <summary>An object with a box collider: a 3D button, a pick point or an end point.</summary>
	static GameObject Box(GameObject o, string tag = "Untagged")
	{
		o.tag = tag;
		o.AddComponent<Collider>();
		return o;
	}

	static Camera MainCamera()
	{
		var o = Obj("Camera", 0, 0, -10);
		o.tag = "MainCamera";
		o.AddComponent<AudioSource>();
		return o.AddComponent<Camera>();
	}

	static void Splash()
	{
		MainCamera();
		Obj("Splash").AddComponent<Splash>();
	}

	static void TaxiSelection()
	{
		MainCamera();
		var cars = Obj("CarChange").AddComponent<CarChange>();
		cars.totalEarningTxt = Obj("Cash").AddComponent<Text>();
		cars.Vehicle2Price = 500;
		cars.Vehicle3Price = 1000;
		cars.Vehicle4Price = 1500;
		int[] prices = { 0, cars.Vehicle2Price, cars.Vehicle3Price, cars.Vehicle4Price };
		cars.carList = new GameObject[prices.Length];
		cars.Car_Prices = new Transform[prices.Length];
		cars.details = new GameObject[prices.Length];
		for (int i = 0; i < prices.Length; i++)
		{
			cars.carList[i] = Obj("Car" + (i + 1));
			var price = Obj("Price" + (i + 1));
			price.AddComponent<Text>().text = "$ " + prices[i];
			cars.Car_Prices[i] = price.transform;
			cars.details[i] = Obj("Details" + (i + 1));
			foreach (var o in new[] { cars.carList[i], price, cars.details[i] })
				o.SetActive(i == 0);
		}
		cars.leftButton = Obj("Left");
		cars.rightButton = Obj("Right");
		cars.buyBtn = Obj("Buy");
		cars.ownedImage = Obj("Owned");
		cars.insuficientCash = Hidden(Obj("NoCash"));
		Obj("NoCashBox", parent: cars.insuficientCash);
		cars.unlockDialog = Hidden(Obj("Unlock"));
		cars.loading = Hidden(Obj("Loading"));
		cars.exitDialog = Hidden(Obj("Exit"));
		cars.click = new AudioClip();
	}

	static void LevelSelection()
	{
		MainCamera();
		var o = Obj("LevelSelection");
		o.AddComponent<AudioSource>();
		var levels = o.AddComponent<LevelSelection>();
		levels.loading = Hidden(Obj("Loading"));
		levels.rateUs = Hidden(Obj("RateUs"));
		levels.click = new AudioClip();
		levels.levelButton = new Button[10];
		for (int i = 0; i < 10; i++)
		{
			var button = Obj("Level" + (i + 1));
			levels.levelButton[i] = button.AddComponent<Button>();
			levels.levelButton[i].interactable = false;
			button.AddComponent<BubbleFast>();
			Obj("Lock" + (i + 1), parent: button);
		}
	}

	/// <summary>Prisnor Transporter and Chasing: level n starts at spawn point (n-1)/2, each with
	/// its pick point 20 ahead and its end point 40 ahead, one below the vehicle's height.</summary>
	static void Level()
	{
		var camera = MainCamera();
		camera.gameObject.AddComponent<BloomOptimized>();
		camera.gameObject.AddComponent<ColorCorrectionCurves>();
		camera.gameObject.AddComponent<VignetteAndChromaticAberration>();
		var o = Obj("GameManager");
		o.AddComponent<AudioSource>();
		var weather = o.AddComponent<GameManager>();
		weather.mainCamera = camera;
		weather.lightningLight = Obj("Lightning").AddComponent<Light>();
		weather.lightningLight.intensity = 0;
		weather.components_For_Quality = new[] { Obj("Rain"), Obj("Fog") };
		weather.minTime = 1;

		var prisoner = Obj("Prisoner");
		var dropped = Hidden(Obj("Dropped"));
		var gameplay = Obj("GamePlayManager").AddComponent<GamePlayManager>();
		gameplay.vehicleList = new Transform[4];
		for (int i = 1; i <= 4; i++)
		{
			var vehicle = Hidden(Obj("Vehicle" + i));
			vehicle.AddComponent<Rigidbody>();
			var rays = vehicle.AddComponent<RayCastController>();
			rays.pp_man = prisoner;
			rays.pp_man2 = dropped;
			vehicle.AddComponent<PoliceLights>().lights = new[]
			{
				Obj("Red" + i, parent: vehicle).AddComponent<Light>(),
				Obj("Blue" + i, parent: vehicle).AddComponent<Light>(),
			};
			gameplay.vehicleList[i - 1] = vehicle.transform;
		}
		var spawn = Obj("Spawn");
		spawn.tag = "Spawn";
		for (int i = 1; i <= 5; i++)
		{
			var point = Obj("Spawn" + i, i * 100, 0, 0, spawn);
			Box(Obj("Pick" + i, i * 100, -1, 20, point), "pickpoint");
			Box(Hidden(Obj("End" + i, i * 100, -1, 40, point)), "EndPoint");
		}

		o = Obj("UIManager");
		var ui = o.AddComponent<UIManager>();
		ui.source = o.AddComponent<AudioSource>();
		ui.click = new AudioClip();
		ui.pauseMenu = Hidden(Obj("Pause"));
		ui.loading = Hidden(Obj("Loading"));
		ui.controls = Obj("Controls");
		ui.controls.AddComponent<CanvasGroup>();
		ui.exitpanel = Hidden(Obj("Exit"));
		var timer = Obj("Timer");
		ui.timeText = timer.AddComponent<Text>();
		timer.AddComponent<bubbleEffect>().enabled = false;
		ui.timewarning = Hidden(Obj("Warning")).AddComponent<AudioSource>();
		ui.sierenOn = Obj("SirenOn");
		ui.sierenOff = Hidden(Obj("SirenOff"));
	}

	static void GameOver()
	{
		MainCamera();
		var o = Obj("GameOver");
		var over = o.AddComponent<GameOver>();
		over.source = o.AddComponent<AudioSource>();
		over.clip = new AudioClip();
		over.crash = Hidden(Obj("Crash"));
		over.timeUp = Hidden(Obj("TimeUp"));
		over.levelComplete = Hidden(Obj("Complete"));
		over.loading = Hidden(Obj("Loading"));
		over.nextButton = Obj("Next");
		over.nextButton.AddComponent<Button>();
		over.nextButton.AddComponent<Image>();
		over.nextButton.AddComponent<bubbleEffect>().enabled = false;
		over.restartButton = Obj("Restart");
		over.restartButton.AddComponent<bubbleEffect>().enabled = false;
		over.totalEarningTxt = Obj("Reward").AddComponent<Text>();
		over.timeTxt = Obj("Time").AddComponent<Text>();
	}

	/// <summary>The 3D buttons are tapped at their x and y: the camera looks along z from 0 0.</summary>
	static void MainMenu()
	{
		MainCamera();
		var menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.playButton = Box(Obj("Play", 0, 2));
		menu.moreappsButton = Box(Obj("MoreApps"));
		menu.feedbackButton = Box(Obj("Feedback", 0, -2));
		menu.exitDialog = Obj("ExitDialog", 0, -15);
		menu.exitDialogYesButton = Box(Obj("Yes", -2, -15, 0, menu.exitDialog));
		menu.exitDialogNoButton = Box(Obj("No", 2, -15, 0, menu.exitDialog));
		menu.Loading = Hidden(Obj("Loading"));
	}

	static void VehicleSelection()
	{
		MainCamera();
		var vehicles = Obj("VehicleSelection").AddComponent<VehicleSelection>();
		vehicles.HudCamera = Obj("HudCamera", 0, 0, -10).AddComponent<Camera>();
		vehicles.leftButton = Box(Obj("Left", -4));
		vehicles.rightButton = Box(Obj("Right", 4));
		vehicles.backButton = Box(Obj("Back", -4, 3));
		vehicles.selectButton = Box(Obj("Select", 4, 3));
		vehicles.totalEarningTxt = Obj("Cash", 0, 3);
		vehicles.totalEarningTxt.AddComponent<TextMesh>();
		vehicles.lockedImage = Obj("Locked");
		vehicles.List = new GameObject[4];
		for (int i = 0; i < 4; i++)
			vehicles.List[i] = i == 0 ? Obj("Car1") : Hidden(Obj("Car" + (i + 1)));
		vehicles.cashDialog = Obj("CashDialog", 0, -8);
		vehicles.cashDialogButton = Box(Obj("CashOk", 0, -8, 0, vehicles.cashDialog));
		vehicles.unlockDialog = Obj("UnlockDialog", 0, -8);
		vehicles.unlockDialogYesButton = Box(Obj("UnlockYes", -2, -8, 0, vehicles.unlockDialog));
		vehicles.unlockDialogNoButton = Box(Obj("UnlockNo", 2, -8, 0, vehicles.unlockDialog));
		vehicles.Vehicle2Price = 500;
		vehicles.Vehicle3Price = 1000;
		vehicles.Vehicle4Price = 1500;
	}
}
