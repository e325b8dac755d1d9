// Stand-in for the Unity engine (UnityEngine): the host's part of the player loop. It keeps the
// scene builders and the loaded objects, takes key presses and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		// The scene builders by name; a builder makes the scene's objects.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		// The loaded scene's objects, in the order they were made.
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static KeyCode pressed;
		internal static string requestedScene;
		public static bool quit;

		public static string scene { get; private set; }

		public static IReadOnlyDictionary<string, int> prefs { get { return PlayerPrefs.values; } }

		public static void Press (KeyCode key)
		{
			pressed = key;
		}

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			if (requestedScene != null) {
				LoadScene ();
			}
			foreach (Behaviour b in behaviours.ToArray ()) {
				if (b.gameObject.activeInHierarchy) {
					Awake (b);
				}
			}
			// Objects that a Start activates get their Awake and Start in this pass too.
			foreach (Behaviour b in behaviours.ToArray ()) {
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					Awake (b);
					b.started = true;
					Call (b, "Start", null);
				}
			}
			foreach (Behaviour b in behaviours.ToArray ()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) {
					Call (b, "Update", null);
				}
			}
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.owner.gameObject.activeInHierarchy) {
					coroutines.Remove (c);
				} else if ((c.wait -= Time.deltaTime) <= 0 && !Step (c)) {
					coroutines.Remove (c);
				}
			}
			pressed = KeyCode.None;
		}

		static void Awake (Behaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake", null);
			}
		}

		static void LoadScene ()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			scene = requestedScene;
			requestedScene = null;
			if (scenes.TryGetValue (scene, out Action build)) {
				build ();
			} else {
				Debug.Log ("no scene named \"" + scene + "\" in this project: an empty scene is loaded");
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Coroutine c = new Coroutine { owner = owner, body = body };
			if (Step (c)) {
				coroutines.Add (c);
			}
		}

		// Runs the coroutine to its next yield; false when it has ended.
		static bool Step (Coroutine c)
		{
			if (!c.body.MoveNext ()) {
				return false;
			}
			c.wait = c.body.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}

		// Calls the named method, private ones included, with the value where it takes one.
		internal static void Call (Component target, string methodName, object value)
		{
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				object[] args = method.GetParameters ().Length == 0 ? null : new[] { value };
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
