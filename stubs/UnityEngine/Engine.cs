// Stand-in for the Unity engine (UnityEngine): time, input, logging, saved settings, the
// application and the screen, plainly, as the scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// Kept across scene loads.
		public static float timeScale = 1;

		// The frame's seconds times timeScale, set when the frame begins.
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// True during the one frame after the host pressed that key.
		public static bool GetKeyDown (KeyCode key)
		{
			return key == Host.pressed;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		// Ends the host's run.
		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Host.quit = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;

		// The parameters set so far, by name; the host prints them.
		public readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object> ();

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}

		public void SetFloat (string name, float value)
		{
			parameters [name] = value;
		}

		public bool GetBool (string name)
		{
			return parameters.TryGetValue (name, out object value) && (bool)value;
		}

		public float GetFloat (string name)
		{
			return parameters.TryGetValue (name, out object value) ? (float)value : 0;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	// The physics stand-in: the host makes one for each side of a contact it is told of.
	public class Collision
	{
		public Collision (GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}
}
