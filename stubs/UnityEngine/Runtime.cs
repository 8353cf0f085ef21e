// Stand-in for the Unity engine's static services: Time, Input, Random, PlayerPrefs, Resources,
// Application, Screen, GUI, Physics, Debug, coroutine yields and WWW. Input is fed by the host program,
// PlayerPrefs live in memory, and WWW has no network.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		UpArrow, DownArrow, RightArrow, LeftArrow,
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print("[log] " + message); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size in this stub, where Unity reports the size of the actual screen or window.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same sequence, whereas Unity seeds its generator
		/// differently at each start.
		/// </summary>
		internal static System.Random generator = new System.Random(0);

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(generator.Next(0, 1000001) / 1000000.0);
		}

		// The upper end is left out.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Input
	{
		internal static bool fire1, fire1Before;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		/// <summary>
		/// Only "Fire1" is known, and any other button name gives false; Unity reads the buttons
		/// set up in its Input Manager and throws for one that is not set up.
		/// </summary>
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && fire1; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && fire1 && !fire1Before; }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && !fire1 && fire1Before; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysBefore.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyByName(name)); }

		private static KeyCode KeyByName(string name)
		{
			switch (name)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				default: return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
			}
		}

		public static float GetAxis(string axisName)
		{
			// These axes jump straight to -1, 0 or 1 from the arrow keys alone, whereas Unity's
			// keyboard axes ramp up and back over time.
			if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
			if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
			return 0f;
		}
	}

	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		// Resources/<path>.txt beside the program is a TextAsset; anything else is missing art: a blank texture.
		public static Object Load(string path)
		{
			Object text = LoadText(path);
			// Unity returns null for a path with no asset, but here a missing path still yields a
			// Texture2D named after that path.
			return text ?? new Texture2D { name = path };
		}

		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset)) return LoadText(path);
			return Load(path);
		}

		private static TextAsset LoadText(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { Host.pendingLevel = Host.Levels[index]; }

		public static void Quit() { Host.quitRequested = true; }
	}

	public static class Physics
	{
		// The nearest collider whose box the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (GameObject go in Host.ActiveObjects())
			{
				Collider c = go.collider;
				float distance;
				if (c == null || !c.enabled || !c.bounds.IntersectRay(ray, out distance)) continue;
				if (!found || distance < hit.distance)
				{
					hit = new RaycastHit { collider = c, distance = distance };
					found = true;
				}
			}
			return found;
		}
	}

	public static class GUI
	{
		internal static string typed = "";
		internal static readonly List<KeyValuePair<Rect, string>> buttonsDrawn = new List<KeyValuePair<Rect, string>>();
		internal static readonly Dictionary<string, string> labelsShown = new Dictionary<string, string>();

		// GUI rectangles have their origin at the top left of the screen.
		private static bool MouseIn(Rect rect)
		{
			Vector3 m = Input.mousePosition;
			return rect.Contains(new Vector3(m.x, Screen.height - m.y, 0f));
		}

		public static bool Button(Rect position, string text)
		{
			buttonsDrawn.Add(new KeyValuePair<Rect, string>(position, text));
			return Input.GetButtonUp("Fire1") && MouseIn(position);
		}

		public static void Label(Rect position, string text)
		{
			string key = position.ToString(), before;
			if (!labelsShown.TryGetValue(key, out before) || before != text) Host.Print("[label] " + text);
			labelsShown[key] = text;
		}

		public static string TextArea(Rect position, string text, int maxLength)
		{
			string result = (text ?? "") + typed;
			typed = "";
			return result.Length > maxLength ? result.Substring(0, maxLength) : result;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal System.Collections.IEnumerator routine;
		internal bool done;
		internal float resumeTime;
		internal int resumeFrame;
		internal Coroutine waitingFor;
	}

	// No network here: a request ends at once, with no texture.
	public sealed class WWW
	{
		public WWW(string url) { }

		public Texture2D texture { get { return null; } }
	}
}
