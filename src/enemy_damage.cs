using UnityEngine;

/// <summary>
/// On each soldier, and above the gentle man: its health and its death. A dead enemy is counted once
/// and no longer carries the enemy_soldier tag, so it is not counted as alive.
/// </summary>
public class enemy_damage : MonoBehaviour {

	public float total_health = 100f;						//the health of the enemy

	[HideInInspector]
	public bool is_dead;									//read by the enemy's scripts every frame

	//the enemy is hit
	public void damage_is (float damage_amount) {

		total_health = total_health - damage_amount;

		if (total_health <= 0) {
			die ();
		}
	}

	//the enemy stood too close to an exploding barrel
	public void die_with_barrel_explosion () {
		die ();
	}

	void die () {

		//dies only once
		if (is_dead) {
			return;
		}

		is_dead = true;
		GameManager.soldier_killed++;

		//no longer counted as an enemy alive
		gameObject.tag = "Untagged";
	}
}
