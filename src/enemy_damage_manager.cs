/*
 * Subtracts each hit from a health pool and destroys the object once health reaches zero or below.
 */
using UnityEngine;

public class enemy_damage_manager : MonoBehaviour
{
	
	public float total_health = 100f;
	
	// Use this for initialization
	void Start ()
	{

	}
	
	public void damage_is (float damage_amount)
	{
		total_health = total_health - damage_amount;

		manipulate_health_issues ();
	}

	public void manipulate_health_issues ()
	{
		if (total_health <= 0) {
			Destroy (gameObject);
		}
	}
}
