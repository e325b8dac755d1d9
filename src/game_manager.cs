/*
 * In the gameplay scene, activates only the character saved by the selection screen, matching by
 * name against the parent's child at the saved index, and deactivates the rest.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class game_manager : MonoBehaviour
{
    public GameObject[] characterlist;
    private int index;
    private GameObject _player;
    public int carSelected;
    // Use this for initialization
    public void Awake()
    {
        carSelected = PlayerPrefs.GetInt("characterselected", 0);
        index = carSelected;
        foreach (GameObject g in characterlist)
        {
            if (g.name != g.transform.parent.GetChild(carSelected).gameObject.name)
            {
                g.SetActive(false);

            }
            else
            {
                g.SetActive(true);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void quit()
	{
		// GetKeyDown is true only in the frame Escape is pressed, so quit does nothing when called
		// at any other time.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Debug.Log ("Quit");
			Application.Quit ();
		}
	}
}
