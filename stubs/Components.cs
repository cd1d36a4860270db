// Stand-in for the rest of UnityEngine that the scripts use: lights, sound (no device: it keeps
// its values and plays nothing), text, PlayerPrefs, screen, quality settings and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class AudioClip { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public void Play() { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool blocksRaycasts = true;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() => level;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>Kept in memory; with a file opened, read from it and written to it on each change as key=value lines.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		public static int GetInt(string key, int defaultValue = 0) =>
			values.TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
		public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}
	}
}
