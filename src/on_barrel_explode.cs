using UnityEngine;
using System.Collections;

/// <summary>
/// Explodes a barrel, then a frame later kills soldiers closer than 6 units, hurts those closer
/// than 15 by 50, and makes every soldier start shooting.
/// </summary>
public class on_barrel_explode : MonoBehaviour {


	/// <summary>
	/// Spawned where the barrel stood; the barrel itself is removed only at the end of the
	/// coroutine.
	/// </summary>
	public GameObject destroy_prefab;				//the prefab of the barrel explosion
	float max_explode_distance = 15f;				//the max explode distance (logic)
	float min_explode_distance = 6f;				//the min explode distance (logic)



	// Use this for initialization
	void Start () {
		
	}

	//if the barrel is to be exploded
	public void explode_barrel()
	{
		
		//first we will instantiate the destroy_prefab (i.e. the barrel explosion prefab)
		Instantiate (destroy_prefab, transform.position, transform.rotation);
		// The coroutine runs on this barrel, so destroying the barrel before it finishes would
		// stop the blast check.
		StartCoroutine (check_and_strike ());
	
	}

	//after being exploded 
	//first make all the soldiers lookat the barrel and shoot
	//damage the soldiers who are under the blast radius
	//those soldier who are in the min_explode_distance will be said to die with barrel explosion

	IEnumerator check_and_strike()
	{

		//wait for one frame
		//it will not call the 
		//updates after the destruction of the barrel explosion or its child
		yield return null;
		// Searched after the one-frame wait, so soldiers killed during that frame are no longer in
		// the list.
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("enemy_soldier");

		//loop through the list of the soldiers
		foreach(GameObject g in objs)
		{

			//if the game_object is not null
			if (g != null) {

				//get the vector3 position difference between the soldier and the barrel
				float distance = Vector3.Distance(g.transform.position,transform.position);

				//if the distance is less than the min explode distance
				//inform the soldier that you are about to die with barrel explosion
				if (distance < min_explode_distance && g != null) {
					// Distances under 6 take this branch alone; from 6 to just under 15 only the
					// 50 damage applies, and from 15 up there is no damage.
					g.SendMessage ("die_with_barrel_explosion");
				} else if (distance < max_explode_distance && g != null) {                          //else if the distance is less than the max_explode_distance
					//damage the soldier
					g.SendMessage ("damage_is", 50f);
				}

				//and then inform soldier to shoot at the hero
				g.SendMessage ("start_firing");

			}
		}

		//if interactive sound gameobject exists
		//play the barrel shot sound
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			// The search is repeated after the null check, so this object must still be tagged
			// between the two calls.
			GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("barrel_shot_sound");
		}

		//if music is running. transition to the active music
		if (GameObject.FindGameObjectWithTag ("ingame_music") != null) {
			// Argument 2 picks the music the receiver uses while fighting.
			GameObject.FindGameObjectWithTag ("ingame_music").SendMessage ("change_music", 2);
		}

		//destroy the barrel
		Destroy (gameObject);
	}
}
