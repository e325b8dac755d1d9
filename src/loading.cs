/*
 * Fills a progress slider over totaltime seconds, then loads the scene name that other scripts
 * placed in the static scenetoload and clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {
	private float timer ;
	public Slider slider;
	public float totaltime = 3;
	public GameObject quitmenu;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Timer ();
	}
	public void Timer()
	{
		Time.timeScale = 1;
	
		if (timer < totaltime) {
			timer = timer + Time.deltaTime;
			// With totaltime 3, the value reaches 1 at two seconds.
			slider.value = timer * (1/(totaltime-1));
		} else {
			timer = totaltime;

			SceneManager.LoadScene (scenetoload);
				scenetoload = null;
		}
	}

	public static string scenetoload = null;
}
