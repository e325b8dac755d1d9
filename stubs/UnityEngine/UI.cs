// Stand-in for the Unity engine's UI (UnityEngine.UI): the values the scripts set, nothing drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		// Kept between 0 and 1, as the engine does.
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0f, 1f); } }
	}

	public class Slider : Behaviour
	{
		float current;

		// Kept between 0 and 1, the slider's range.
		public float value { get { return current; } set { current = Math.Clamp (value, 0f, 1f); } }
	}
}
