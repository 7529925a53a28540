// Stands in for the Unity engine (4.x API): not the engine, only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Fed by the host before each frame.</summary>
	public static class Input
	{
		internal static HashSet<string> keys = new HashSet<string>();
		internal static List<Touch> touches = new List<Touch>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(string name)
		{
			return keys.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetKeyDown(key == KeyCode.LeftControl ? "left ctrl" : key.ToString().ToLowerInvariant());
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Time
	{
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Kept across scene loads.</summary>
		public static float timeScale { get; set; } = 1;
		/// <summary>Scaled time since the scene loaded.</summary>
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Host.pendingLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>Kept in a plain text file in the working folder: read on first use, written by Save.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						string[] parts = line.Split('\t', 2);
						if (parts.Length == 2) values[parts[0]] = parts[1];
					}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			string value;
			int number;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
	}

	public static class Physics2D
	{
		/// <summary>Only the zero direction: the collider under the point, the front-most (lowest z) first.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D best = null;
			foreach (Collider2D collider in Host.Colliders())
			{
				Vector3 centre = collider.transform.position;
				Vector2 half = Host.HalfSize(collider);
				if (Math.Abs(origin.x - centre.x) > half.x || Math.Abs(origin.y - centre.y) > half.y) continue;
				if (best == null || centre.z < best.transform.position.z) best = collider;
			}
			return new RaycastHit2D { transform = best == null ? null : best.transform };
		}
	}

	public static class Resources
	{
		/// <summary>Every live component of the type, active or not, in an array of that element type.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject gameObject in Host.scene) found.AddRange(gameObject.components.FindAll(type.IsInstanceOfType));
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[]) result;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float) Math.Round(f);
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>Excludes the maximum.</summary>
		public static int Range(int min, int max)
		{
			return min < max ? generator.Next(min, max) : min;
		}

		/// <summary>Includes the maximum.</summary>
		public static float Range(float min, float max)
		{
			return min + (float) generator.NextDouble() * (max - min);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>Truncates toward zero.</summary>
		public static int parseInt(float value)
		{
			return (int) value;
		}
	}
}
