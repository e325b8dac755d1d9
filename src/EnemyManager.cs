/*
 * Tracks how many tagged enemies the level holds and how many have been killed, shows both counts,
 * and ends the mission when they match. Each AICharacterControl calls checkenemies once when it
 * dies. That call shows an interstitial ad and, three seconds later, the mission-passed panel.
 * Update separately notices the same count and unlocks the next level once. Level progress is kept
 * in PlayerPrefs under the keys read in Awake.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class EnemyManager : MonoBehaviour {
	
	public GameObject[] enemies;
	public int totalnumberofenemies;
	private int enemieskilled;
	public Text total_enemies;
	public GameObject killed_enemies;
	public bool once;
	public Text NumerOfEnemiesKileldText;
	public int NumberOfEnemiesKilled;
	public GameObject missionpassed;
	public timerScript tm;
	private int levelreached;
	private int levelselected;
	public int totalnumberofanimals;
	public Text totalanimals;
	public bool onetimeonly=true;
	// Use this for initialization
	void Awake()
	{
		// Read in Awake so checknextleveltounlock compares the values that were stored when this
		// scene opened.
		levelreached = PlayerPrefs.GetInt ("LevelReached");
		levelselected = PlayerPrefs.GetInt ("Level Selected");
	}
	void Start () {
        totalnumberofanimals = GameObject.FindGameObjectsWithTag ("Animal").Length;
		totalanimals.text = totalnumberofanimals.ToString ();
		tm = GameObject.FindGameObjectWithTag ("timer").GetComponent<timerScript>();
		missionpassed.SetActive (false);
		// Counts only objects tagged exactly "Enemmy". If none exist, both counts stay 0 and
		// Update runs its completion step on the first frame.
		enemies = GameObject.FindGameObjectsWithTag ("Enemmy");
		totalnumberofenemies = enemies.Length;
		Debug.Log ("total number of enemies" + totalnumberofenemies);
		total_enemies.text = enemies.Length.ToString ();
	}
        
        // Update is called once per frame
        void Update () {
		// The counts stay equal every frame after the last kill, so onetimeonly limits the unlock
		// and the timer change to a single run.
		if(NumberOfEnemiesKilled==totalnumberofenemies && onetimeonly )
		{
			Debug.Log("all enemies killed");
			checknextleveltounlock ();
			tm.pausetimer = false;
			onetimeonly = false;
		}
	}
	public void EnemyHasDied()
	{
		
		enemieskilled++;
		if (enemieskilled == totalnumberofenemies) {
			Debug.Log("all enemies killed");
			Time.timeScale = 0;

		} else {
			StartCoroutine (waitafterdeath ());
		}

	}
	public void parent()
	{
		foreach (GameObject g in enemies) 
		{
			
		}
	}
	public void checkenemies()
	{
		NumberOfEnemiesKilled++;
		NumerOfEnemiesKileldText.text=NumberOfEnemiesKilled.ToString ();
		if (NumberOfEnemiesKilled == totalnumberofenemies) {
			StartCoroutine (waitbeforemissionpassed());

			Debug.Log ("mission passed");

		}
	}
	IEnumerator waitafterdeath()
	{
        yield return new WaitForSeconds (2);
		this.gameObject.SetActive (false);

	}
	IEnumerator waitbeforemissionpassed()
	{
        if (AdmobAds_Custom.instance)
        {
            AdmobAds_Custom.instance.ShowInterstitial();
        }
        Debug.Log("showing ad for the misson complete");

        yield return new WaitForSeconds(3);
		missionpassed.SetActive (true);
	}
	public void UpdateKilledEnemies()
	{
		NumberOfEnemiesKilled++;
		Debug.Log ("numberofenemieskilled :" +NumberOfEnemiesKilled);
		NumerOfEnemiesKileldText.text = NumberOfEnemiesKilled.ToString ();
	}
	void checknextleveltounlock()
	{

		// Unlocks only while playing the furthest level reached: reached 3 with selected 3 stores
		// 4, while replaying level 1 stores nothing.
		if (levelreached == levelselected)
		{
			levelreached++;
			PlayerPrefs.SetInt ("LevelReached", levelreached);
			Debug.Log ("level reached is " + levelreached);
		}
	}
}
