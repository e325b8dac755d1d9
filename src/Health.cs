/*
 * Holds an animal's hit points and shrinks its health bar on each hit. On death it plays the death
 * animation, moves the attacking enemy's AICharacterControl to its next target and hides the
 * animal after 1.2 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
public class Health : MonoBehaviour {

	public const int maxHealth = 100;
	public Image healthBar;
	public Animator Animal;
	public GameObject This_animal;
	public int AmounOfDamageTakenPerStrike;

	public int currentHealth = maxHealth;
	public int numberofenemiesdied;
	public bool once = true;
	[Header("Assign Enemy Dino of the respected Array")]
	public AICharacterControl aicc;
	public GameObject Enemy;
	// Use this for initialization
	void Start () {
		// Enemy must be assigned in the inspector; its AICharacterControl is the one retargeted
		// when this animal dies.
		aicc = Enemy.GetComponent<AICharacterControl>();


	}
	public void TakeDamage(int amount)
	{
		Animal = GetComponent<Animator>();
		Animal.speed = 2.5f;
		Debug.Log ("amount of damage is:" +amount);
		currentHealth -= amount;
		if (currentHealth <= 0) {
            //Getting the next target
            if (once) {
				aicc.nexttarget ();
			}
			currentHealth = 0;
			Debug.Log ("Dead!");
			Animal.SetBool ("Death", true);
			numberofenemiesdied++;
		
		StartCoroutine(waitBeforeKillingAnimal());
		}
		// With maxHealth 100, 40 health fills 0.4 of the bar.
		healthBar.fillAmount = (float)currentHealth / maxHealth;
	}
	IEnumerator waitBeforeKillingAnimal()
	{
        once = false;
		Debug.Log("next target is :");

		yield return new WaitForSeconds (1.2f);
		This_animal.SetActive (false);

	}
	public void restorehealth()
	{
		currentHealth = maxHealth;
		healthBar.fillAmount = currentHealth;

	}
}
