/*
 * Run registers the scene builders and requests "Dino Selection", then runs one frame so that
 * scene is built and started before the first command. Play carries out each command and returns
 * how many frames Run runs next. The loop ends early once Application.Quit sets Host.quit. Find
 * and Show read only Host.objects, so they see only the loaded scene's objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does the engine's part. It loads "Dino Selection", then plays the commands it reads,
// one a line, running one frame of 0.02 s after each.
public class Program
{
	const float Step = 0.02f;

	public static void Main ()
	{
		Run (Console.In);
	}

	public static void Run (TextReader input)
	{
		Scenes.Register ();
		// Host is static, so a quit left over from an earlier Run, as in the tests, would
		// otherwise end this run at once.
		Host.quit = false;
		SceneManager.LoadScene ("Dino Selection");
		// LoadScene only records the request; this frame builds the scene and runs its Awake,
		// Start and Update.
		Host.Frame (Step);
		string line;
		while (!Host.quit && (line = input.ReadLine ()) != null) {
			// Text after # is a comment.
			string[] words = line.Split ('#') [0].Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			int frames = 0;
			try {
				frames = Play (words [0], words.Length > 1 ? words [1] : "");
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("can't do \"" + line + "\": " + e.Message);
			}
			for (int i = 0; i < frames && !Host.quit; i++) {
				Host.Frame (Step);
			}
		}
	}

	// Carries out one command and gives the number of frames to run after it.
	static int Play (string command, string rest)
	{
		// The rest splits into at most three parts, so a send value keeps its spaces: "Selection",
		// "change_scene", "Leve Selection".
		string[] args = rest.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		switch (command) {
		case "key":
			Host.Press (Enum.Parse<KeyCode> (rest));
			break;
		case "send":
			Find (args [0])?.SendMessage (args [1], args.Length > 2 ? args [2] : null);
			break;
		case "active":
			Find (args [0])?.SetActive (bool.Parse (args [1]));
			break;
		case "hit":
			// The physics stand-in: a contact of the two objects, told to each side.
			GameObject a = Find (args [0]), b = Find (args [1]);
			if (a && b) {
				a.SendMessage ("OnCollisionEnter", new Collision (b));
				b.SendMessage ("OnCollisionEnter", new Collision (a));
			}
			break;
		case "wait":
			// Seconds are rounded to frames: "wait 0.98" gives 49 frames, "wait 1.2" gives 60; the
			// invariant culture reads the dot in any locale.
			return (int)Math.Round (float.Parse (rest, CultureInfo.InvariantCulture) / Step);
		case "load":
			SceneManager.LoadScene (rest);
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("commands: key, send, active, hit, wait, load, show");
			return 0;
		}
		// One frame lets the command take effect, such as building a requested scene or reading a
		// pressed key before Frame clears it.
		return 1;
	}

	public static GameObject Find (string name)
	{
		GameObject found = Host.objects.Find (g => g.name == name);
		if (found == null) {
			Console.WriteLine ("no object named " + name + " in this scene");
		}
		return found;
	}

	static void Show ()
	{
		Console.WriteLine ("scene \"" + Host.scene + "\", time scale " + Time.timeScale);
		Console.WriteLine ("PlayerPrefs: " + string.Join (", ", Host.prefs.Select (p => p.Key + "=" + p.Value)));
		foreach (GameObject g in Host.objects.Where (g => g.transform.parent == null)) {
			Show (g.transform, "");
		}
	}

	static void Show (Transform t, string indent)
	{
		GameObject g = t.gameObject;
		string line = indent + g.name + (g.activeSelf ? " active " : " inactive ") + t.position;
		if (g.GetComponent<Text> () is Text text) {
			line += " text \"" + text.text + "\"";
		}
		if (g.GetComponent<Slider> () is Slider slider) {
			line += " slider " + slider.value;
		}
		if (g.GetComponent<Image> () is Image image) {
			line += " image fill " + image.fillAmount + (image.enabled ? "" : " hidden");
		}
		if (g.GetComponent<Animator> () is Animator animator) {
			line += " animator speed " + animator.speed + string.Concat (animator.parameters.Select (p => " " + p.Key + "=" + p.Value));
		}
		if (g.GetComponent<Rigidbody> () is Rigidbody body) {
			line += " kinematic " + body.isKinematic;
		}
		if (g.GetComponent<timerScript> () is timerScript timer) {
			line += " timer " + timer.timer.ToString ("0.00") + (timer.pausetimer ? " counting" : " stopped");
		}
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++) {
			Show (t.GetChild (i), indent + "  ");
		}
	}
}
