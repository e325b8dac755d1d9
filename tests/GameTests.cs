/*
 * Every Play goes through Program.Run, which reloads "Dino Selection" first, so a later Play in a
 * test starts from fresh objects. PlayerPrefs, Time.timeScale and loading.scenetoload are static
 * and outlive both Play calls and tests, so the constructor resets them. The helpers look objects
 * up by name in the loaded scene. A missing name makes Find return null, and the helper then
 * throws.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's real scenes with the commands a player would give, then reads
// what the scene shows.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		loading.scenetoload = null;
	}

	static void Play (string commands)
	{
		Program.Run (new StringReader (commands));
	}

	static T Get<T> (string name) where T : Component
	{
		// When no object has the name, Find prints a line and returns null; the call here then
		// throws and the test fails.
		return Program.Find (name).GetComponent<T> ();
	}

	// The names of the given objects that are active themselves.
	static string Shown (params string[] names)
	{
		return string.Join (" ", names.Where (n => Program.Find (n).activeSelf));
	}

	static float Gap (string a, string b)
	{
		return (Program.Find (a).transform.position - Program.Find (b).transform.position).magnitude;
	}

	[Fact]
	public void Selection_ShowsTheSavedDino_CyclesWithWrap_AndSavesTheChoice ()
	{
		PlayerPrefs.SetInt ("characterselected", 1);
		// Only the initial scene load and its first frame run.
		Play ("");
		Assert.Equal ("Dino1", Shown ("Dino0", "Dino1", "Dino2"));

		// Two steps right from Dino1 go to Dino2, then wrap to Dino0; change_scene gets "Leve
		// Selection" as its value.
		Play ("send Selection toggle_right\nsend Selection toggle_right\nsend Selection change_scene Leve Selection");
		Assert.Equal ("Dino0", Shown ("Dino0", "Dino1", "Dino2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("characterselected"));
		Assert.False (Program.Find ("Dino").activeSelf);
		Assert.Equal ("Leve Selection", loading.scenetoload);
	}

	[Fact]
	public void Loading_FillsTheBar_ThenLoadsTheRequestedScene ()
	{
		// 0.98 s is 49 frames; the bar is then at half, give or take 0.01, and the scene is not
		// yet loaded.
		Play ("send Selection change_scene Leve Selection\nactive Loading true\nwait 0.98");
		Assert.Equal (0.5f, Get<Slider> ("Loading").value, 0.01f);
		Assert.Equal ("Leve Selection", loading.scenetoload);

		// 3.1 s is 155 frames, enough for the requested scene to load and for scenetoload to be
		// cleared.
		Play ("send Selection change_scene Leve Selection\nactive Loading true\nwait 3.1");
		Assert.Equal ("Leve Selection", Host.scene);
		Assert.Null (loading.scenetoload);
	}

	[Fact]
	public void Level_ShowsTheSelectionOneBased_ActivatesIt_AndWrapsNextLevel ()
	{
		// The saved level is zero-based and the text one-based: 1 shows "2".
		PlayerPrefs.SetInt ("Level Selected", 1);
		Play ("load Scene 1");
		Assert.Equal ("2", Get<Text> ("LevelNo").text);
		Assert.Equal ("Level1", Shown ("Level0", "Level1"));

		// From 19, the next level saved wraps to 0.
		PlayerPrefs.SetInt ("Level Selected", 19);
		Play ("load Scene 1\nsend LevelManager nextlevel");
		Assert.Equal (0, PlayerPrefs.GetInt ("Level Selected"));
		Assert.Equal ("Scene 1", loading.scenetoload);
	}

	[Fact]
	public void GameDino_OnlyTheSavedDinoIsActive ()
	{
		PlayerPrefs.SetInt ("characterselected", 2);
		Play ("load Scene 1");
		Assert.Equal ("Dino2", Shown ("Dino0", "Dino1", "Dino2"));
	}

	[Fact]
	public void EnemyAI_WalksToItsTarget_StopsThere_AndHitsAnAnimal ()
	{
		// After 1 s the enemy has moved from 20 units away but not yet arrived. The hit takes 30
		// off Animal0's 100.
		Play ("load Scene 1\nwait 1\nhit Enemy0 Animal0");
		Assert.InRange (Gap ("Enemy0", "Animal0"), 1, 19);
		Assert.Equal (1, Get<Animator> ("Enemy0").GetFloat ("Forward"));
		Assert.True (Get<Animator> ("Enemy0").GetBool ("attacking"));
		Assert.Equal (70, Get<Health> ("Animal0").currentHealth);

		// After 8 s, which is 400 frames, it stands within the stopping distance of 1, and its
		// Forward goes back to 0.
		Play ("load Scene 1\nwait 8");
		Assert.InRange (Gap ("Enemy0", "Animal0"), 0, 1);
		Assert.Equal (0, Get<Animator> ("Enemy0").GetFloat ("Forward"));
	}

	[Fact]
	public void Health_FourHitsKillTheAnimal_MoveItsEnemyOn_AndRemoveIt ()
	{
		// Four hits of 30 bring health from 100 to below zero; it shows as 0. The next 1.2 s,
		// which is 60 frames, gives time for the death and removal.
		Play ("load Scene 1" + string.Concat (Enumerable.Repeat ("\nhit Enemy0 Animal0", 4)) + "\nwait 1.2");
		Assert.Equal (0, Get<Health> ("Animal0").currentHealth);
		Assert.Equal (0, Get<Health> ("Animal0").healthBar.fillAmount);
		Assert.True (Get<Animator> ("Animal0").GetBool ("Death"));
		Assert.Same (Program.Find ("Animal1").transform, Get<AICharacterControl> ("Enemy0").target);
		Assert.False (Program.Find ("Animal0").activeSelf);
	}

	[Fact]
	public void Mission_CountsEachDeath_PassesAfterTheLast_AndUnlocksOnlyTheHighestLevel ()
	{
		// Level0 has two enemies. Each kill starts a kill cam, so the 7 s wait lets the first one
		// end before the second hit.
		string killAll = "load Scene 1\nhit Dino0 Enemy0\nwait 7\nhit Dino0 Enemy1\n";
		Play (killAll + "wait 5");
		Assert.Equal ("2", Get<Text> ("TotalEnemies").text);
		Assert.Equal ("2", Get<Text> ("KilledEnemies").text);
		Assert.False (Program.Find ("MissionPassed").activeSelf);

		// The pass needs more than 5 s after the last kill; 7 s is enough.
		Play (killAll + "wait 7");
		Assert.True (Program.Find ("MissionPassed").activeSelf);
		Assert.False (Program.Find ("Enemy1").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelReached"));
		Assert.False (Get<timerScript> ("Timer").pausetimer);

		// Replaying level 0 does not raise LevelReached above 1, because PlayerPrefs keeps the
		// first run's values.
		Play (killAll + "wait 7");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelReached"));
	}

	[Fact]
	public void Kill_ByThePlayerDino_RunsTheKillCam_ThenRestoresAll ()
	{
		// One frame after the kill, the slow motion, kill cam, hidden controls and kinematic body
		// are all in place.
		Play ("load Scene 1\nhit Dino0 Enemy0");
		Assert.Equal (0.5f, Time.timeScale);
		Assert.True (Get<Animator> ("Dino0").GetBool ("Kill"));
		Assert.Equal ("Dino0KillCam", Shown ("Dino0KillCam", "MainCamera"));
		Assert.False (Get<Image> ("Controls").enabled || Get<Image> ("RotationControls").enabled);
		Assert.True (Get<Rigidbody> ("Dino0").isKinematic);
		Assert.Equal ("1", Get<Text> ("KilledEnemies").text);

		// At scale 0.5 each frame's deltaTime is 0.01, so 6.1 s of host time is about 3.05 s of
		// scaled time.
		Play ("load Scene 1\nhit Dino0 Enemy0\nwait 6.1");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Get<Animator> ("Dino0").GetBool ("Kill"));
		Assert.Equal ("MainCamera", Shown ("Dino0KillCam", "MainCamera"));
		Assert.True (Get<Image> ("Controls").enabled && Get<Image> ("RotationControls").enabled);
		Assert.False (Get<Rigidbody> ("Dino0").isKinematic);
	}

	[Fact]
	public void Kill_NotFromLayer8_KillsNothing ()
	{
		// Animal0 keeps the default layer 0, so its contact is no kill and KilledEnemies keeps its
		// empty text.
		Play ("load Scene 1\nhit Animal0 Enemy0\nwait 0.1");
		Assert.Equal ("", Get<Text> ("KilledEnemies").text);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Ads_AskedForOnTheSelectionScreen_ShownOnChoosingAndAtMissionComplete ()
	{
		StringWriter log = new StringWriter ();
		TextWriter console = System.Console.Out;
		System.Console.SetOut (log);
		try {
			Play ("send Selection change_scene Leve Selection\nload Scene 1\nhit Dino0 Enemy0\nwait 7\nhit Dino0 Enemy1");
		} finally {
			System.Console.SetOut (console);
		}
		string[] lines = log.ToString ().Split ('\n');
		// There is one request, on the selection screen, and there are two shows: one on choosing,
		// one at mission complete.
		Assert.Single (lines, l => l.Contains ("interstitial requested"));
		Assert.Equal (2, lines.Count (l => l.Contains ("interstitial asked for")));
	}

	[Fact]
	public void Escape_TogglesQuitMenuAndPause_ButNotWhileLoadingShows ()
	{
		Play ("key Escape");
		Assert.Equal ("QuitMenu", Shown ("QuitMenu", "Dino0"));
		Assert.Equal (0, Time.timeScale);

		// Each key command gets its own frame, and Frame clears the key, so the two presses toggle
		// twice.
		Play ("key Escape\nkey Escape");
		Assert.Equal ("Dino0", Shown ("QuitMenu", "Dino0"));
		Assert.Equal (1, Time.timeScale);

		// While the Loading panel is active, Escape leaves the quit menu hidden.
		Play ("active Loading true\nkey Escape");
		Assert.Equal ("Dino0", Shown ("QuitMenu", "Dino0"));

		Play ("load Scene 1\nkey Escape");
		Assert.True (Program.Find ("QuitMenu").activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void SceneWithNoBuilder_LoadsEmpty_AndTheGameGoesOn ()
	{
		// "Scene 2" has no builder, so Host loads an empty scene instead of failing.
		Play ("load Scene 1\nsend Enemy0 nextScene");
		Assert.Equal ("Scene 2", Host.scene);
		Assert.Empty (Host.objects);

		Play ("load Scene 2\nload Scene 1");
		Assert.Equal ("Scene 1", Host.scene);
		// PlayerPrefs was cleared, so the level number defaults to 0 and shows "1".
		Assert.Equal ("1", Get<Text> ("LevelNo").text);
	}
}
