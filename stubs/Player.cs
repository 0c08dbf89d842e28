// Stand-in for the rest of the Unity player that the scripts call: PlayerPrefs (in memory), Debug, Random,
// SystemInfo, Resources, and GUI, textures and audio, with nothing drawn or heard (an AudioSource keeps its state).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>
		/// Throws when min exceeds max, unlike Unity's Range.
		/// </summary>
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets () { }
	}

	public class Texture : Object { }

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Once set, isPlaying never clears; Unity clears it when a non-looping clip finishes.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void PlayOneShot (AudioClip clip) { }
	}
}
