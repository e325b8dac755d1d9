/*
 * Runs the in-game level. It reads the selected level from PlayerPrefs, shows its number,
 * activates only that level's object and handles the Escape pause menu. Buttons route to other
 * scenes by setting loading.scenetoload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Level_manager : MonoBehaviour {

	private int levelselected;
	private int nextlvl;
	private int levelreached;

    public GameObject quitmenu;
    public GameObject[] levels;
	public Text LevelNoText;
	void Awake () {
        levelselected = PlayerPrefs.GetInt ("Level Selected");
		levelreached = PlayerPrefs.GetInt ("LevelReached");

		Debug.Log ("level selected in game:" +levelselected);
		LevelNoText = GameObject.FindGameObjectWithTag ("levelnotext").GetComponent<Text>();
	}
	void Start () {
		// Stored levels count from 0, so a selected value of 2 is shown as "3".
		LevelNoText.text = (levelselected + 1).ToString ();
			
		// Starts at 1, so levels[0] keeps its scene state; the check below turns the selected
		// level on only when its index is inside the array.
		for (int i = 1; i < levels.Length; i++) {
			levels [i].SetActive (false);
		}
		if (levelselected < levels.Length) {
			levels[levelselected].SetActive (true);
		}
	}


	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 1;
			Debug.Log ("i am here");
			if (!quitmenu.activeInHierarchy) {
				quitmenu.SetActive (true);
				Time.timeScale = 0;
			} else {
				quitmenu.SetActive (false);
				Time.timeScale = 1;
			}
		}
	}

	public void nextlevel()
	{
		levelselected++;
		PlayerPrefs.SetInt ("Level Selected", levelselected);
		// Past 19 the stored value wraps to 0, while this field keeps the larger number until the
		// scene reloads.
		if (levelselected > 19) {
			PlayerPrefs.SetInt ("Level Selected", 0);

			Debug.Log ("next level to be loaded" + levelselected);
		}
		loading.scenetoload = "Scene 1";
	}
	public void restartScene()
	{
		loading.scenetoload = "Scene 1";
	}
	public void pause()
	{
        Time.timeScale = 0;
	}
	public void Resume()
	{
        Time.timeScale = 1;
	}
	public void home()
	{
		loading.scenetoload = "Dino Selection";
	}
	public void quit()
	{
		Application.Quit ();
		Debug.Log ("quit");
	}
}
