// A stand-in for the Unity engine, not the engine: the input that the host sets for each frame,
// the screen, immediate-mode GUI buttons and the saved preferences.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, A, D, Space, Escape, Backspace }

	public struct Touch
	{
		public Vector2 position; // in pixels from the bottom-left
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		static List<KeyCode> held = new List<KeyCode>(), before = new List<KeyCode>();
		static bool touchedBefore, pressedAnew;

		// The host's part, before each frame: what is held in it. A new press begins anew, even where
		// the same key or a touch was held in the frame before.
		public static void Feed(Touch[] fingers, KeyCode[] keys, Vector3 tilt, bool newPress)
		{
			touchedBefore = touches.Length > 0;
			before = held;
			held = new List<KeyCode>(keys);
			touches = fingers;
			acceleration = tilt;
			pressedAnew = newPress;
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && (pressedAnew || !before.Contains(key));
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return before.Contains(key) && !held.Contains(key);
		}

		internal static bool TouchBegan()
		{
			return touches.Length > 0 && (pressedAnew || !touchedBefore);
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class GUI
	{
		public static Color color;

		// True in the frame that a touch begins inside the rect (GUI coordinates, from the top-left).
		public static bool Button(Rect position, string text)
		{
			return Input.TouchBegan() && position.Contains(new Vector2(Input.touches[0].position.x, Screen.height - Input.touches[0].position.y));
		}
	}

	// Kept in memory; where the host names a file, read from it at the first use and written to it by Save,
	// one "KEY VALUE" a line, so that they last from one start to the next.
	public static class PlayerPrefs
	{
		public static string file;
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Loaded()
		{
			if (ints != null) return ints;
			ints = new Dictionary<string, int>();
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] words = line.Split(' ');
					ints[words[0]] = int.Parse(words[1]);
				}
			return ints;
		}

		public static int GetInt(string key)
		{
			int value;
			Loaded().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Loaded()[key] = value;
		}

		public static void DeleteAll()
		{
			ints = new Dictionary<string, int>();
		}

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, Loaded().Select(pair => pair.Key + " " + pair.Value));
		}
	}
}
