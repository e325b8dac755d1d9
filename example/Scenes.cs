/*
 * Register maps scene names to the builders that Host calls when a requested load takes effect.
 * Each builder makes its objects through Make, adds scripts and fills their public fields with the
 * objects they need. Host runs Awake, then Start, then Update in the order components were added,
 * so the order of the AddComponent calls here is the order the scripts run in. Some scripts find
 * objects by tag instead of by field. For them the tag must be set as written here, and the object
 * must be active.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

// Builds the game's scenes in code: the objects, tags, layers and children the scripts look for,
// and the scripts' public fields set as the Unity inspector would.
static class Scenes
{
	public static void Register ()
	{
		Host.scenes ["Dino Selection"] = DinoSelection;
		Host.scenes ["Scene 1"] = Scene1;
	}

	/// <summary>
	/// The parent ? test goes through Object's bool conversion, so a null or destroyed parent
	/// leaves the object at the root.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		g.transform.SetParent (parent ? parent.transform : null);
		g.SetActive (active);
		return g;
	}

	static void DinoSelection ()
	{
		// Its Awake runs in the frame's first pass, so AdmobAds_Custom.instance is set before any
		// script's Start.
		Make ("Ads").AddComponent<AdmobAds_Custom> ();
		GameObject dino = Make ("Dino");
		// The array order is the index saved under "characterselected": with 1 saved, Dino1 is the
		// one shown.
		GameObject[] dinos = { Make ("Dino0", dino), Make ("Dino1", dino), Make ("Dino2", dino) };
		GameObject quitmenu = Make ("QuitMenu", active: false);
		GameObject quitbutton = Make ("QuitButton");
		GameObject playbutton = Make ("PlayButton");
		// The panel starts inactive, so its loading script gets no Awake, Start or Update until
		// something activates it.
		GameObject loadingmenu = Loading (quitmenu);
		character_list selection = Make ("Selection").AddComponent<character_list> ();
		selection.dino = dino;
		selection.characterlist = dinos;
		selection.quitmenu = quitmenu;
		selection.quitbutton = quitbutton;
		selection.playbutton = playbutton;
		selection.loadinggmenu = loadingmenu;
	}

	static GameObject Loading (GameObject quitmenu)
	{
		GameObject panel = Make ("Loading", active: false);
		loading screen = panel.AddComponent<loading> ();
		screen.slider = panel.AddComponent<Slider> ();
		screen.quitmenu = quitmenu;
		return panel;
	}

	static void Scene1 ()
	{
		Make ("Ads").AddComponent<AdmobAds_Custom> ();
		// A Text starts with an empty string; the level script fills it with the one-based level
		// number.
		Make ("LevelNo", tag: "levelnotext").AddComponent<Text> ();
		Text totalEnemies = Make ("TotalEnemies").AddComponent<Text> ();
		Text killedEnemies = Make ("KilledEnemies").AddComponent<Text> ();
		Text totalAnimals = Make ("TotalAnimals").AddComponent<Text> ();
		GameObject missionPassed = Make ("MissionPassed");
		GameObject quitmenu = Make ("QuitMenu", active: false);
		Loading (quitmenu);
		Make ("Timer", tag: "timer").AddComponent<timerScript> ();
		Make ("MainCamera", tag: "MainCamera");
		GameObject health = Make ("Health", tag: "health");
		Make ("HealthFrame", health);
		Make ("HealthBar", health).AddComponent<Image> ();
		Make ("Controls", tag: "controls").AddComponent<Image> ();
		Make ("RotationControls", tag: "rotationcontrols").AddComponent<Image> ();

		GameObject dinos = Make ("Dinos");
		game_manager game = dinos.AddComponent<game_manager> ();
		// Three dinos, all tagged Player, indexed like the selection screen's list; only the saved
		// one stays active.
		game.characterlist = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			GameObject dino = Make ("Dino" + i, dinos, "Player");
			// The kill tests show that only contacts coming from an object on this layer count as
			// kills.
			dino.layer = 8;
			dino.AddComponent<Animator> ();
			dino.AddComponent<Rigidbody> ();
			Make ("Dino" + i + "Body", dino);
			Make ("Dino" + i + "Tail", dino);
			// The kill cam starts inactive and is shown only during a kill.
			Make ("Dino" + i + "KillCam", dino, active: false);
			game.characterlist [i] = dino;
		}

		// Before EnemyManager, so the selected level is active when the totals are counted.
		Level_manager levelManager = Make ("LevelManager").AddComponent<Level_manager> ();
		levelManager.quitmenu = quitmenu;
		EnemyManager enemyManager = Make ("EnemyManager", tag: "EnemyManager").AddComponent<EnemyManager> ();
		enemyManager.total_enemies = totalEnemies;
		enemyManager.killed_enemies = killedEnemies.gameObject;
		enemyManager.NumerOfEnemiesKileldText = killedEnemies;
		enemyManager.totalanimals = totalAnimals;
		enemyManager.missionpassed = missionPassed;

		GameObject levels = Make ("Levels");
		// Level0 holds Enemy0, Enemy1 and Animal0, Animal1; Level1 holds Enemy2 and Animal2. first
		// keeps names unique across levels, which Program.Find needs because it takes the first
		// match.
		levelManager.levels = new[] { Level (levels, 0, 2, 0), Level (levels, 1, 1, 2) };
	}

	// A level of count enemies and as many animals, numbered from first; animal i is enemy i's.
	static GameObject Level (GameObject levels, int number, int count, int first)
	{
		// Levels start inactive; Level_manager activates the selected one.
		GameObject level = Make ("Level" + number, levels, active: false);
		GameObject[] enemies = new GameObject [count];
		Transform[] animals = new Transform [count];
		for (int i = 0; i < count; i++) {
			enemies [i] = Make ("Enemy" + (first + i), level, "Enemmy");
			// Enemy i is at x = 5i and its animal at (10i, 0, 20), so Enemy0 starts 20 units from
			// Animal0.
			enemies [i].transform.position = new Vector3 (5 * i, 0, 0);
		}
		for (int i = 0; i < count; i++) {
			GameObject animal = Make ("Animal" + (first + i), level, "Animal");
			animal.transform.position = new Vector3 (10 * i, 0, 20);
			animal.AddComponent<Animator> ();
			Health health = animal.AddComponent<Health> ();
			// Each animal's bar is its own child Image, so its fill shows only that animal's
			// health.
			health.healthBar = Make ("Animal" + (first + i) + "Bar", animal).AddComponent<Image> ();
			health.This_animal = animal;
			health.Enemy = enemies [i];
			animals [i] = animal.transform;
		}
		foreach (GameObject enemy in enemies) {
			Animator anim = enemy.AddComponent<Animator> ();
			AICharacterControl ai = enemy.AddComponent<AICharacterControl> ();
			ai.anim = anim;
			ai.targets = animals;
			// Every enemy starts toward the level's first animal; the tests show it moves on to
			// the next one when that animal dies.
			ai.target = animals [0];
			ai.agentSpeed = 3;
			// With 100 starting health, one hit leaves 70 and four hits leave nothing.
			ai.damgePerShot = 30;
			enemy.GetComponent<NavMeshAgent> ().stoppingDistance = 1;
			enemy.AddComponent<death> ();
		}
		return level;
	}
}
