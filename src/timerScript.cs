using UnityEngine;

public class timerScript : MonoBehaviour {
	// Counts the level's time while pausetimer is true. EnemyManager sets it false when the last
	// enemy is down, which stops the count.
	public bool pausetimer = true;
	public float timer;

	void Update () {
		if (pausetimer) {
			timer += Time.deltaTime;
		}
	}
}
