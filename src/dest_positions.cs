using UnityEngine;

/// <summary>
/// This script is similiar to the position distribution script,
/// Plus meta pillar methods have also been used
/// 
/// </summary>


public class dest_positions : MonoBehaviour {

	/// <summary>
	/// Not read in this class.
	/// </summary>
	public class_of_trans[] array_class_of_trans;					//array, for refereeing to all the positions
	/// <summary>
	/// Every firing point a soldier may be sent to; indexes line up with pos_free_lock_fired.
	/// </summary>
	public Transform[] dest_pos;									//array, where the soldier will go for the firing mode -> intial react(therafter colin)			

	/// <summary>
	/// true means a soldier holds that point; sized in Start from dest_pos.
	/// </summary>
	bool[] pos_free_lock_fired;										//boolean, whether the position free to go or not!!

	/// <summary>
	/// Stored on the component but used only inside the pick.
	/// </summary>
	int counter_fired;												//index of the currently generated firing position

	// Use this for initialization
	void Start () {

		//create array for the blocks, and the pillar
		pos_free_lock_fired = new bool[dest_pos.Length];
	
	}

	//called for the optimizing purpose, by the soldier, get a random position
	//for firign purpose
	public void get_random_position_for_firing(enemy_movement1 movement_script,int recieve)
	{

		//generating a random place to go for the soldier, from this script
		//this random generation is for the firing mode
		counter_fired = UnityEngine.Random.Range (0, dest_pos.Length);

		//till the new destination position is free
		//when no other point is free, the caller keeps its own point
		while (pos_free_lock_fired[counter_fired] && (counter_fired != recieve || System.Array.IndexOf (pos_free_lock_fired, false) >= 0)) {
			// Redrawn until a free point is found, so there must be at least as many points as
			// soldiers holding them.
			counter_fired = UnityEngine.Random.Range (0, dest_pos.Length);
		}

		//is recieve is not equal to -1, then pos_free_lock_fired is False
		//it is mentioned by the 
		//soldier itself
		if (recieve != -1) {
			// The caller's old point is freed only after the new one is picked, so the soldier
			// gets its own old point back only when every other point is held.
			pos_free_lock_fired[recieve] = false;
		}


		//set the new destination position to the found #generated one.
		pos_free_lock_fired[counter_fired] = true;

		// The soldier keeps the index and gives it back as recieve on its next request.
		movement_script.set_next_firing_pos_for_firing (dest_pos[counter_fired], counter_fired);
	}


	// Update is called once per frame
	void Update () {
		
	}
}
