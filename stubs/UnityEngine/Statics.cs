// Stands in for Unity's engine (UnityEngine): its static services (time, input, screen, physics,
// the save, logging, maths, GUI), with only the members that the game scripts and the example use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>Like Unity, the level is loaded at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// This stub only logs the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
		public static void Quit()
		{
			Engine.quit = true;
			Debug.Log("Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Printed.Add(message.ToString()); }
	}

	public static class Time
	{
		/// <summary>
		/// In this stub every frame lasts exactly 0.02 s, so time is the frame count times 0.02; in
		/// Unity, deltaTime varies from frame to frame.
		/// </summary>
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return Engine.frame * Engine.deltaTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// This stub always gives 960 by 640, unlike Unity, where these give the current window or
		/// display size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Input that the host sets for one frame.</summary>
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool down;
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? key;

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return down && button == 0; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return Input.key == key; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider of an active object whose box the ray (along +z) meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach(GameObject go in Engine.objects)
			{
				var box = go.GetComponent<BoxCollider>();
				if(box == null || !box.enabled || !go.activeInHierarchy)
					continue;
				Vector3 centre = go.transform.position, half = go.transform.localScale * 0.5f;
				float distance = Math.Max(0, centre.z - half.z - ray.origin.z);
				if(Math.Abs(ray.origin.x - centre.x) > half.x || Math.Abs(ray.origin.y - centre.y) > half.y || centre.z + half.z < ray.origin.z || distance > maxDistance || distance >= nearest)
					continue;
				nearest = distance;
				hitInfo = new RaycastHit(box);
			}
			return nearest < float.MaxValue;
		}
	}

	/// <summary>The save, kept in a file that the host names (none: in memory only).</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			store.Clear();
			if(path != null && File.Exists(path))
				foreach(string[] entry in File.ReadAllLines(path).Select(line => line.Split('\t')))
					store[entry[0]] = entry[1] == "int" ? int.Parse(entry[2], CultureInfo.InvariantCulture) : (object)float.Parse(entry[2], CultureInfo.InvariantCulture);
		}

		static void Save()
		{
			if(file != null)
				File.WriteAllLines(file, store.Select(pair => pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + ((IFormattable)pair.Value).ToString(null, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key) { return store.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static float GetFloat(string key) { return store.TryGetValue(key, out object value) && value is float f ? f : 0; }
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		/// <summary>
		/// This stub writes the whole file on each set, whereas Unity writes its prefs to disk on
		/// quit or on PlayerPrefs.Save.
		/// </summary>
		public static void SetInt(string key, int value) { store[key] = value; Save(); }
		public static void SetFloat(string key, float value) { store[key] = value; Save(); }
		public static void DeleteKey(string key) { store.Remove(key); Save(); }
	}

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static int state = Environment.TickCount;
		static System.Random generator = new System.Random(state);

		public static int seed
		{
			get { return state; }
			set { generator = new System.Random(state = value); }
		}

		/// <summary>The maximum is excluded; where it is not above the minimum, the minimum.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float value { get { return (float)generator.NextDouble(); } }
	}

	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();
		public static Color color { get; set; } = Color.white;
		/// <summary>
		/// This stub only records the text and draws nothing, unlike Unity.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Host.Labels.Add(text); }
	}
}
