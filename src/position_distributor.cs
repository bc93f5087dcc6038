using UnityEngine;

/// <summary>
/// On dest_wand: the wandering twin of dest_positions. Hands each wandering soldier a free point to
/// walk to, one soldier a point.
/// </summary>
public class position_distributor : MonoBehaviour {

	public Transform[] wand_pos;							//the points the soldiers wander between
	bool[] pos_free_lock;									//true, where a soldier holds the point

	void Awake () {

		//made before the soldiers' Start asks for the first points
		pos_free_lock = new bool[wand_pos.Length];
	}

	//called by the soldier for its next point; recieve is the point it leaves, -1 for none
	public void get_random_position (enemy_movement1 movement_script, int recieve) {

		//till the new point is free
		int counter = Random.Range (0, wand_pos.Length);
		while (pos_free_lock [counter]) {
			counter = Random.Range (0, wand_pos.Length);
		}

		//the old point is freed only after the new one is found, so the soldier moves on
		if (recieve != -1) {
			pos_free_lock [recieve] = false;
		}

		pos_free_lock [counter] = true;
		movement_script.set_next_firing_pos (wand_pos [counter], counter);
	}
}
