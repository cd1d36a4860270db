using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player at a scene with fresh PlayerPrefs and runs its commands, keeping what they print.</summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
	}

	protected string Output => output.ToString();
	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	protected void Start(string scene) => Player.Start(scene);

	protected void Run(params string[] commands)
	{
		foreach (var command in commands)
			Player.Command(command);
	}
}
