using UnityEngine;

/// <summary>
/// On each environment prefab (tag env): which enemies the level spawns and where, what kind of
/// mission it is, and the gentle man (the agent) that an escape mission brings in.
/// </summary>
public class array_start_pos : MonoBehaviour {

	public int[] level_elements;							//indexes into the game_starter's enemy prefabs
	public Transform[] array_enemy_pos;						//where the enemies are spawned, in turn
	public bool is_escape_mission;							//the agent comes after two kills
	public bool is_simple_level;							//the level can be won without the agent
	public bool should_not_fog;								//this environment keeps the least fog

	public GameObject gentle_man;							//the agent's prefab
	public Transform[] gentle_man_start_pos;				//where the agent may start

	//sent by the GameManager, once two soldiers are killed in an escape mission
	public void spawn_gentle_man () {

		int id = Random.Range (0, gentle_man_start_pos.Length);
		GameObject man = Instantiate (gentle_man, gentle_man_start_pos [id].position, gentle_man_start_pos [id].rotation);

		//the spawn id picks his destination
		man.GetComponentInChildren<gentle_man_walk_run> ().my_spawn_is_gentleman_is (id);

		//the agent has arrived
		InGameGUI.agent_arrive_or_not = true;
	}
}
