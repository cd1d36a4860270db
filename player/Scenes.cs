// The scenes, in build order: each builder makes the objects its scripts use, blank, and wires
// their fields and inspector values as the scene would.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Taxi Selection", TaxiSelection);
		Engine.AddScene("Level Selection", LevelSelection);
		Engine.AddScene("Prisnor Transporter", () => { });
		Engine.AddScene("Chasing", () => { });
		Engine.AddScene("Game Over", () => { });
		Engine.AddScene("Main Menu", () => { });
		Engine.AddScene("Vehicle Selection", () => { });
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
		int[] prices = { 0, cars.Vehicle2Price, cars.Vehicle3Price };
		cars.carList = new GameObject[3];
		cars.Car_Prices = new Transform[3];
		cars.details = new GameObject[3];
		for (int i = 0; i < 3; i++)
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
}
