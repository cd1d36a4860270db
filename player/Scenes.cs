// The scenes, in build order: each builder makes the objects its scripts use, blank, and wires
// their fields and inspector values as the scene would.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Taxi Selection", () => { });
		Engine.AddScene("Level Selection", () => { });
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
}
