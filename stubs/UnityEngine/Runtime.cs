// Stand-in for the Unity engine's saved settings, time, input, log, application, audio and maths:
// only what the game's scripts and the example call. There is no sound device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Saved settings, kept in memory; a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return values.GetValueOrDefault(key) is int value ? value : 0;
		}

		public static string GetString(string key)
		{
			return values.GetValueOrDefault(key) as string ?? "";
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime = 1f / 60;
		// Game time in seconds, advanced by the player loop.
		public static float time;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		// The host presses a key for the next frame.
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static event Action quitting;

		// Prints the address; nothing is opened.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			quitting?.Invoke();
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Sprite : Object
	{
	}

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public Vector3 normalized
		{
			get
			{
				float length = MathF.Sqrt(x * x + y * y + z * z);
				return length > 0 ? new Vector3(x / length, y / length, z / length) : this;
			}
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public record struct Color(float r, float g, float b, float a = 1)
	{
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

		public override string ToString()
		{
			return $"RGBA({r}, {g}, {b}, {a})";
		}
	}
}
