// The host's part: builds the scenes' objects, runs the frames and turns typed lines into input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	const float FrameTime = 0.02f;
	const string Usage = "commands: key Escape | tap X Y | click Method [N] | move Name X Y Z | hit Name | wait S | show";

	static Player()
	{
		Scenes.Register();
	}

	static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Splash", "PlayerPrefs.txt");
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>Loads the first scene; with a file, PlayerPrefs are kept in it.</summary>
	public static void Start(string scene, string prefsFile = null)
	{
		if (prefsFile != null)
			PlayerPrefs.Open(prefsFile);
		Engine.Quitting = false;
		Time.timeScale = 1;
		Engine.SceneLoaded = name => Console.WriteLine("scene " + name);
		Engine.Load(scene);
	}

	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "key":
					Input.Press(Enum.Parse<KeyCode>(words[1]));
					break;
				case "tap":
					Input.Tap(new Vector3(Number(words[1]), Number(words[2]), 0));
					break;
				case "click":
					var args = words.Skip(2).Select(w => (object)int.Parse(w)).ToArray();
					var behaviour = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
						.First(b => b.GetType().GetMethod(words[1]) != null);
					Engine.Call(behaviour, words[1], args);
					break;
				case "move":
					GameObject.Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
					break;
				case "hit":
					GameObject.Find(words[1]).SendMessage("OnCollisionEnter", new Collision());
					break;
				case "wait":
					for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 1; i--)
						Engine.Frame(FrameTime);
					break;
				case "show":
					Show();
					return;
				default:
					Console.WriteLine(Usage);
					return;
			}
		}
		catch (Exception)
		{
			Console.WriteLine(Usage);
			return;
		}
		Engine.Frame(FrameTime);
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Show()
	{
		Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
		foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			var text = o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text;
			var behaviours = o.GetComponents<Behaviour>().Where(b => b.enabled).Select(b => b.GetType().Name);
			Console.WriteLine(o.name + " " + o.transform.position + (text != null ? " \"" + text + "\"" : "")
				+ " [" + string.Join(", ", behaviours) + "]");
		}
	}
}
