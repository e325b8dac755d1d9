// Stand-in for the Unity engine (UnityEngine): Object, Component, Behaviour, MonoBehaviour and the
// attributes the scripts use. Plain code written from what src/ calls; no rendering, no physics.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		// Set when a scene load removes the object; it then converts to false, as in the engine.
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		// Searches this object first, then its children, depth first.
		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild (i).GetComponentInChildren<T> ();
			}
			return found;
		}

		// Calls the method on every MonoBehaviour of this object and of its children.
		public void BroadcastMessage (string methodName)
		{
			gameObject.SendMessage (methodName, null);
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild (i).BroadcastMessage (methodName);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs the coroutine at once up to its first yield; the host resumes it once a frame.
		public void StartCoroutine (IEnumerator routine)
		{
			Host.StartCoroutine (this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute
	{
		public readonly Type type;

		public RequireComponentAttribute (Type type)
		{
			this.type = type;
		}
	}
}
