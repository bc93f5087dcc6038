using UnityEngine;

/// <summary>
/// Counts kills in static fields and, once waves are done, ends the level as won when no soldiers
/// are left and the set number of humvees and helis are destroyed.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives scene loads; Start sets it back to zero for each level.
	/// </summary>
	public static int humvee_destroyed = 0;				//variable, for the humvee declaration
	/// <summary>
	/// Reset to zero in Start.
	/// </summary>
	public static int heli_destroyed = 0;				//variable, for the heli declaration
	/// <summary>
	/// Also reset by game_starter.Start.
	/// </summary>
	public static int soldier_killed = 0;				//variable, for the soldier killed declaration

	/// <summary>
	/// Until this is true the win check never runs.
	/// </summary>
	public static bool waves_completed = false;			//before the game ends, our waves should be completed
														//waves mean, every enemy should spawn


	public static int head_shot_count = 0;				//for getting the head shot count of the player 
	/// <summary>
	/// Indexes the spawner's per-level arrays in Awake; game_starter changes 0 to 1.
	/// </summary>
	public static int level_no=0;						//the level no for now


	/// <summary>
	/// The win check runs once every sixth frame.
	/// </summary>
	int counter;										//optimization counter
	/// <summary>
	/// Once true, Update does nothing more.
	/// </summary>
	bool is_game_end = false;							//variable to be set to true for the game's end


	/// <summary>
	/// Read by send_msg_for_game_end to say won or lost.
	/// </summary>
	[HideInInspector]
	public bool is_game_status;							//variable to know whether game is won or not

	/// <summary>
	/// Read from the spawner in Awake for the current level.
	/// </summary>
	int max_humvee;										//how many humvees should we encounter?
	/// <summary>
	/// Read from the spawner in Awake for the current level.
	/// </summary>
	int max_heli;										//how many helis should we encounter?


	/// <summary>
	/// Makes call_game_end run its body once, whichever of win, loss or player death comes first.
	/// </summary>
	bool game_end_called;								//variable, whether game AD or not
	/// <summary>
	/// Makes spawn_gentle_man fire once per level.
	/// </summary>
	bool once;											//we required this variable for, generating the agent dude only once, 
														//instead of calling the script further, as this process is poetic

	[HideInInspector]
	public bool is_game_ended_or_not = false;			//being called from the internal script, whether it is ended or not!!

	/// <summary>
	/// Static and set to false in each Awake; only game_lost_called and game_won_called set it to
	/// true.
	/// </summary>
	static public bool game_end_bool;		//static variable for level unlocking!!

	/// <summary>
	/// Needs an env-tagged object with array_start_pos when Start runs.
	/// </summary>
	array_start_pos array_start_pos_script;				//referece to script

	// Use this for initialization

	void Awake()
	{

		//get reference to the script
		enemy_spawner spawn_script = GameObject.FindGameObjectWithTag ("enemy_spawner").GetComponent<enemy_spawner> ();

		//copy the humvee and heli value to the public variables max_humvee and max_heli
		max_humvee = spawn_script.number_of_humvees[level_no];
		// Both arrays must have an entry at level_no; whichever script's Awake runs first decides
		// whether this sees level_no as 0 or as game_starter's corrected value.
		max_heli = spawn_script.number_of_helis[level_no];

		// Set to false every time the manager wakes, so a new scene starts with it cleared.
		game_end_bool = false;			//initital value


	}


	/// <summary>
	/// Static counters are reset here, not at declaration, because static values carry over from
	/// the last level.
	/// </summary>
	void Start () {

		//intial
		humvee_destroyed = 0;
		// Reset so a new level counts from zero.
		heli_destroyed = 0;
		// Reset so a new level counts from zero.
		soldier_killed = 0;
		// Reset so a new level waits for its own waves.
		waves_completed = false;
		// Reset so this level can spawn the gentle man once.
		once = false;
		// Reset so a new level counts from zero.
		head_shot_count = 0;
		// Reset so the level starts as not ended.
		is_game_ended_or_not = false;
		// Reset so the win check can run.
		is_game_end = false;

		//reference to script
		array_start_pos_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
	}


	void Update () {

		//if game ended, return from here
		if (is_game_end) {
			// Stops once the level has been won here.
			return;
		}

		//if waves_completed bool is false or is_game_end bool is true, then return from here, do not move any further
		if (!waves_completed|| is_game_end) {
			// The is_game_end test here repeats the check above.
			return;
		}


		//get the transform of the humvee
		//suppose there is no humvee in the level at all, then this should not be a constraint
		//move this level further

		//but where there are two soldiers remaining, and we need to move a dude scene

		//if both the kill process has been done, and first two soldiers killed
		//don't repeat this again and again, plus there is level 3, scene so, we need this key trigger protected from
		//the random working!!

		//if there are atleast two soldiers killed, and that once is also false, and env is escape mission!!
		//if the second condition I did not defined does not work!! (this I wrote before a year, but till now it hasn't broken, yeah!!)
		if (soldier_killed>=2 && !once && array_start_pos_script.is_escape_mission) {

			//send-message to env, spawn gentle man (important point as mission is failed!)
			GameObject.FindGameObjectWithTag ("env").SendMessage ("spawn_gentle_man");

			//once is for safety check, once we have spawned the gentleman, then once will be true!!
			once = true;
		}

		//optimized
		counter++;

		//now check for the game's end kind of logic
		if (counter >= 6) {

			//also need not to compute the math, set the counter to zero_counter
			counter = 0;

//			get all the soldiers alive, to test, if there are soldiers alive, then this if condition should be false
//			and no other if condition should execute therefore. 
			GameObject[] soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");


			//now checking all the bad things whether all the humvees spawned are destroyed or not, helis, soldiers, etc.
			//according to that then the game will end!!
			//game won!!
			//if there are no soldiers left, and the soldiers killed should be equal or greater than the humvees destroyed and same for the helis also.
			if (soldiers.Length <= 0 && (humvee_destroyed>=max_humvee) && (heli_destroyed>=max_heli)) {

				//if the agent has not arrived yet, only a simple level may end here
				if (!InGameGUI.agent_arrive_or_not) {
					
					// Without the agent, the level can be won only when the env marks it as a
					// simple level.
					if (!array_start_pos_script.is_simple_level) {
						
						//return from here
						//don't do any more actins
						return;
					}
				}

				// Set before call_game_end so the next Update returns at once.
				is_game_end = true;
				// Marks the result as won for the delayed message, unless the level has already ended.
				if (!game_end_called)
					is_game_status = true;
				// Ends the level as won.
				call_game_end ();
			}
		}
	}


	//this is called either after all the missions have been completed
	public void call_game_end()
	{

		// Set on every call, even when the end has already run.
		is_game_ended_or_not = true;
		// The first caller decides the result; later calls only set is_game_ended_or_not.
		if (!game_end_called) {
			// Set before Invoke so a second call in the same frame cannot queue a second message.
			game_end_called = true;
			// The result is read 0.4 seconds later; the end calls set is_game_status only before
			// the first end, so the gap cannot change what is sent.
			Invoke ("send_msg_for_game_end", 0.4f);

			// The sound is picked by the result at call time.
			if (is_game_status) {
				// The sound object is optional.
				if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
					// Played at once, while the end message comes 0.4 seconds later.
					GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_mission_accomplished");
				}
			} else {
				// The sound object is optional.
				if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
					// Played when the level is lost.
					GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_generic_mission_fail");
				}
			}
		}
	}

	/// <summary>
	/// Called by Invoke, so the name must stay as it is.
	/// </summary>
	public void send_msg_for_game_end()
	{
		// Needs a receiver on this object, since SendMessage here requires one.
		gameObject.SendMessage("game_is_ended",is_game_status);		//game is ended variable, called in the inGameGUI

	}



	//this called by the player_collider, if the player is replaced by
	//the script
	public void player_dead()
	{

		//set the game end status to failed, and call the above function!!
		//below code url => will send the query to the 'InGameGUI' script!!
		if (!game_end_called)
			is_game_status = false;
		// If the game already ended, the first result stands.
		call_game_end ();
	}




	//this function returns the bool value of the michu bool!!
	public bool is_game_ended()
	{
		// Reports the guard flag, which is true from the first end call onward.
		return game_end_called;
	}



	//this function is called by the rocket launched script
	//game is lost, 
	//because the rocket will destroy the player, means 
	//handle the scene, according to that!!
	public void game_lost_called()
	{

		//so the is_game_status will be false, and game_end is also set to true here by default
		//calling the corresponding things again
		if (!game_end_called)
			is_game_status = false;
		// Marks the level as ended for other scripts that read the static flag.
		game_end_bool = true;
		// Ends the level as lost.
		call_game_end ();
	}


	//mainly from the tutorial script, this kind of things will called
	//after the game_end has been called by hte player,
	//much usage for the tutorial game
	public void game_won_called()
	{

		//success!!
		game_end_bool = true;
		// Marks the result as won, unless the level has already ended.
		if (!game_end_called)
			is_game_status = true;
		// Ends the level as won.
		call_game_end ();
	}
}
