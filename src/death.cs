/*
 * Runs the player's death sequence when a collision comes from an object on layer 8, broadcasting
 * Die to this object and its children. For three seconds it then switches to a kill camera, halves
 * game speed, freezes the player's Rigidbody and hides the touch controls before restoring
 * everything. Start finds each piece by tag, so those tagged objects must exist when the scene
 * starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class death : MonoBehaviour {
	private bool MoveWait;
	public Animator animator;
	public GameObject killcam;
	public GameObject maincam;
	public GameObject dummykill;
	public GameObject restart;
	public Image m_image;
    public Image m_ControlRotation;
    public GameObject activeplayer;
    [Header("Health bar items")]
    public Image healthbar_image;
    private bool CanMove = true;
    public int Health = 100;
    public int MaxHealth = 100;

	// Use this for initialization
	void Start () {
        healthbar_image = GameObject.FindGameObjectWithTag("health").transform.GetChild(1).gameObject.GetComponent<Image>();
        activeplayer = GameObject.FindGameObjectWithTag("Player");
		m_image = GameObject.FindGameObjectWithTag("controls").GetComponent<Image>();
        m_ControlRotation= GameObject.FindGameObjectWithTag("rotationcontrols").GetComponent<Image>();
        animator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
		maincam = GameObject.FindGameObjectWithTag ("MainCamera");
        // The kill camera is the player's third child, and the health bar image is the second
        // child of the "health" object.
        killcam = activeplayer.transform.GetChild(2).gameObject;
	}


	// Update is called once per frame
	void Update () {
       
	}
	void OnCollisionEnter(Collision collision)
	{
        if (collision.gameObject.layer==8)// for dynamic selectoin  dinos 
        {
            Debug.Log("being hit");
            BroadcastMessage("Die");
            // A contact while this kill sequence runs starts no second one.
            if (CanMove)
                StartCoroutine(kill());
        }
	}
	IEnumerator kill()
	{
		CanMove = false;
		animator.SetBool ("Kill", true);
		Time.timeScale = 0.5f;
		killcam.SetActive (true);
		maincam.SetActive (false);
        // While kinematic, the Rigidbody is not moved by physics for the length of the sequence.
        activeplayer.GetComponent<Rigidbody>().isKinematic = true;
		m_image.enabled = false;
        m_ControlRotation.enabled = false;

        // Counts scaled time at 0.5 speed, so this lasts about six real seconds.
        yield return new WaitForSeconds (3);
        activeplayer.GetComponent<Rigidbody>().isKinematic = false;
		m_image.enabled = true;
        m_ControlRotation.enabled = true;
        animator.SetBool ("Kill", false);
		Time.timeScale = 1.0f;
		killcam.SetActive (false);
		maincam.SetActive (true);
		CanMove = true;
	}

}
