/*
 * Runs the character selection screen. It shows the saved character, lets the player cycle through
 * characterlist with wrap-around, saves the chosen index to PlayerPrefs and moves on to level
 * selection through the loading scene. It also requests an interstitial ad on entry, shows it when
 * leaving, and handles the Escape quit menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class character_list : MonoBehaviour {
	public GameObject dino;
	public GameObject[] characterlist;
	public GameObject quitmenu;
	private int index;
	private int characterselected ;
	public GameObject quitbutton;
	public GameObject loadinggmenu;
	public GameObject playbutton;
	// Use this for initialization
	void Awake () {
        if (AdmobAds_Custom.instance)
        {
            AdmobAds_Custom.instance.RequestInterstitial(false);
        }
        Debug.Log("requesting for interstitial");
        //specify no sleeptimeout
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        characterselected = PlayerPrefs.GetInt ("characterselected", 0);
		index = characterselected;
		foreach (GameObject g in characterlist){
			// Matches by name against the sibling at the saved index under the entry's parent, so
			// the entries share that parent in the order the saved index refers to.
			if (g.name != g.transform.parent.GetChild (characterselected).gameObject.name) {
				g.SetActive (false);
				Debug.Log ("go is called " + g);
				Debug.Log ("value check " + g.transform.parent.GetChild (characterselected).gameObject.name);
			
			} else {
				g.SetActive (true);
			}
		}

	}
	public void Start()
	{

	}
	// Update is called once per frame
	void Update () {
		// Ignored while the loading menu is up; otherwise toggles the quit menu, hiding the
		// preview character while the menu is open.
		if (Input.GetKeyDown (KeyCode.Escape)&&!loadinggmenu.activeInHierarchy) {
			
			Time.timeScale = 1;
			Debug.Log ("i am here");
			if (!quitmenu.activeInHierarchy) {
				quitmenu.SetActive (true);
				characterlist [index].SetActive(false);
				Time.timeScale = 0;
			} else {
				dino.SetActive (true);

				characterlist [index].SetActive(true);
				quitmenu.SetActive (false);
				Time.timeScale = 1;
			}
		}
	}

	public void toggle_left()
	{
		// Turns off the first active entry, or entry 0 when none is active. With four entries,
		// moving left from 0 shows entry 3.
		characterlist [check_enabled ()].SetActive(false);
		index--;
		if (index < 0) {
			index = characterlist.Length - 1;
		} 
		characterlist [index].SetActive(true);

	}



	public void toggle_right()
	{
		characterlist [check_enabled ()].SetActive(false);
		index++;
		Debug.Log ("current car is  "+characterlist);
		
		if (index == characterlist.Length) {
			index = 0;
		} 
	
		characterlist [index].SetActive(true);

	}
	public int check_enabled()
	{


		for (int i = 0; i < characterlist.Length; i++) {
			if (characterlist [i].activeInHierarchy == true) {
				return i;
			}
		}

		return 0;
	}
	public void change_scene(string name)
	{
		Debug.Log("index " + index);

        // Saved before the switch, so any name stores the index, though only "Leve Selection"
        // changes scene.
        PlayerPrefs.SetInt ("characterselected", index);


		switch (name) 
		{
		
		case "Leve Selection":

                if (AdmobAds_Custom.instance)
                {
                    AdmobAds_Custom.instance.ShowInterstitial();
                }

                Debug.Log("showing ads for the dino selection");
                dino.SetActive(false);
                loading.scenetoload = "Leve Selection";
			break;
		}

	}
	public void resume()

	{
		Time.timeScale = 1;
		characterlist [index].SetActive(true);
	}
	public void checkindex()
	{
		Debug.Log ("value of carselecteed :" + characterselected);
	}
	
	public void home()
	{
		loading.scenetoload = "Main Menu";
	}
	public void quit()
	{
		Application.Quit ();
	}
}
