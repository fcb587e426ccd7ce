// Stand-in for UnityEngine's static services: Time, Random, PlayerPrefs (in memory), Application,
// Screen, Debug (to the console), Physics.gravity and GUILayout's buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Time
	{
		/// <summary>The last frame's length, scaled by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }

		/// <summary>max is left out.</summary>
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) { int v; return ints.TryGetValue (key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }

		/// <summary>Keeps the level and tells each active script through OnLevelWasLoaded.</summary>
		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			foreach (MonoBehaviour b in Engine.Behaviours ())
				Engine.Send (b, "OnLevelWasLoaded", index);
		}

		public static void LoadLevelAsync (int index) { LoadLevel (index); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public static class GUILayout
	{
		public static void BeginHorizontal () { }
		public static void EndHorizontal () { }

		/// <summary>True in the frame after Engine.ClickButton named this label.</summary>
		public static bool Button (string text) { return text == Engine.clicked; }
	}
}
