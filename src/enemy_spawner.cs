using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the level's humvees in, one at a time, at the humvee_spawn_pos points; once all are out, the
/// waves are completed. Helis are only counted: the game has none to send.
/// </summary>
public class enemy_spawner : MonoBehaviour {

	public int[] number_of_humvees;							//how many humvees, per level
	public int[] number_of_helis;							//how many helis, per level
	public GameObject humvee;								//the humvee prefab
	public float spawn_interval = 2f;						//seconds before each humvee

	void Start () {
		StartCoroutine (send_humvees ());
	}

	IEnumerator send_humvees () {

		class_of_trans spawn_pos = GameObject.FindGameObjectWithTag ("humvee_spawn_pos").GetComponent<class_of_trans> ();

		for (int i = 0; i < number_of_humvees [GameManager.level_no]; i++) {
			yield return new WaitForSeconds (spawn_interval);

			//the spawn points are used in turn
			Transform point = spawn_pos.trasn [i % spawn_pos.trasn.Length];
			GameObject car = Instantiate (humvee, point.position, point.rotation);

			//the spawn id picks the humvee's end point
			car.SendMessage ("set_spawn_id", i);
		}

		//a frame later, so the GameManager has started the level before its waves are completed
		yield return null;
		GameManager.waves_completed = true;
	}
}
