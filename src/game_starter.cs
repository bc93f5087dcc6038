using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level: places the env for level_no, spawns enemies from its level_elements, pauses on
/// enable and then starts play in Start.
/// </summary>
public class game_starter : MonoBehaviour {

	/// <summary>
	/// Not read in this class.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;

	/// <summary>
	/// Makes OnEnable pause only the first time.
	/// </summary>
	bool is_game_started = false;
	/// <summary>
	/// Indexed by the values in level_elements; only 0 to 6 are used.
	/// </summary>
	public GameObject[] prefabs_enemy_objs;						//enemies, weapons


	//environment
	public GameObject[] env_array;								//environment array
	/// <summary>
	/// Same index as env_array.
	/// </summary>
	public Transform[] env_array_pos;							//environment postion


	/// <summary>
	/// Not set in this class.
	/// </summary>
	public Text level_show_text;								//setting level (like 1) on the text


	/// <summary>
	/// Switched off in Start.
	/// </summary>
	public GameObject[] start_objs;								//starting object


	/// <summary>
	/// Copied from GameManager and corrected to 1 when it is 0 or out of range.
	/// </summary>
	int level_no;												//level no, 1,2,3,4,5,6,7,8 <- will get the value
																//from the game_manager

	InGameGUI gui_script;										//get the refference to the GUI script

	/// <summary>
	/// When true, Awake builds no level.
	/// </summary>
	public bool play_it_is;										//will let us know for the play_matee combination

	/// <summary>
	/// Not read in this class.
	/// </summary>
	public GUISkin skin;										//skin for this game


	// Use this for initialization
	void Awake () {

		//if this play_it_is to true occurs
		//then make sure no thing gets generarted as play_it_is is
		//for the menu and play_more mode,
		if (play_it_is) {

			// The lookup result is not used.
			Camera.main.GetComponent<GameManager> ();

			// No level is built in this mode.
			return;
		}

		//get the level from the game manager
		level_no = GameManager.level_no;


		//for safety check, if level number is 0, then accordingly change
		//that usually most of the part won't execute
		if (level_no == 0) {
			// Level 0 is not used, so the first built level is 1 and env_array[0] is never built.
			level_no = 1;
			// Written back so GameManager's Awake and env_start_meta see the same level.
			GameManager.level_no = 1;
		}

		//for the safety check
		if (level_no >= env_array.Length) {
			// A level past the array end falls back to level 1, so env_array needs at least two
			// entries.
			Debug.Log ("level number is greater than what we have made");
			// Level 1 is the fallback.
			level_no = 1;
			// Written back so the other scripts agree.
			GameManager.level_no = 1;
		}

		//otherwise assign new value!!
		GameManager.level_no = level_no;

		//for safety check, instantiating the env at the postion
		//instantiate the environment
		if (env_array [level_no] != null) {
			// env_array_pos must have an entry at the same index.
			GameObject env_actual = Instantiate (env_array [level_no], env_array_pos [level_no].position, env_array_pos [level_no].rotation);

			//get the reference to hte env script
			array_start_pos start_pos_script = env_actual.GetComponent<array_start_pos> ();

			//generate the enemies according to the reference levels_array
			int counter = 0;

			//the foreach loop, through the level element array!!
			foreach(int g in start_pos_script.level_elements)
			{
				//only if the value is either 0,1,2,3,4,5,6 and there is a prefab for it
				if (g <= 6 && g < prefabs_enemy_objs.Length) {
					// Enemies take spawn points in order; with more elements than points the
					// points are used again from the start.
					GameObject enemy = Instantiate (prefabs_enemy_objs [g], start_pos_script.array_enemy_pos [counter].position, Quaternion.identity);

					//if the condition is violated as it is not for 7!!
					if (g <= 6) {
						//for sending the message to the enemy_spawner
						enemy.SendMessage ("my_spawn_id", counter, SendMessageOptions.DontRequireReceiver);
					}

					//for incrementing array in a cyclic manner.
					counter = counter + 1;

					//if the counter is greater than enough length,
					//set it to again zero. (move from the zero, and do the process again)
					if (counter >= start_pos_script.array_enemy_pos.Length) {
						// Wraps so a level can list more enemies than spawn points.
						counter = 0;
					}
				} else {

					//if any error occurs just intentionally, print that shit!!
					Debug.Log ("see your input regarding generation of the enemies");
				}
			}
		}
	}

	// Called before start() function of this script
	void OnEnable()
	{

		//to get the reference of the inGameGUI
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI> ();
		// -1 holds the GUI in its before-start mode until start_the_game sets it to 0.
		gui_script.Mode = -1;

		//for safety check, if game is started is false, the code executes further,
		//pausing the game
		if (!is_game_started) {
			// Keeps a second enable from pausing the game again.
			is_game_started = true;
			// The game stays frozen until start_the_game sets the time scale back to 1.
			Time.timeScale = 0f;
		}

	}

	// Use this for initialization
	void Start () {

		//make the mode to be -1
		gui_script.Mode = -1;

		//set the soldier killed to zero
		GameManager.soldier_killed = 0;

		//loop through the start objects
		foreach (GameObject g in start_objs) {

			//for safety check
			if (g != null) {

				//set the active to false
				g.SetActive (false);
			}
		}

		//also call the start the game, without any issues, this will be
		//methods call!!
		start_the_game ();
	}

	/// <summary>
	/// Empty; the script disables itself after start_the_game.
	/// </summary>
	void Update () {

	}


	//finalize part
	//it was once called, for the safety purpose, that this fucker will not get executed again!
	bool once_called = false;

	//start the game, this method is called from the Start function,
	//according to the fixed decided time, without any interruption!
	public void start_the_game()
	{

		//for the safety purpose
		if (once_called) {
			// Keeps a second call from starting the game twice.
			return;
		}

		//the start the funda is called only on this investment!
		once_called = true;

		//now the time started from the intial value zero to one,
		//which causes tutorial, 
		Time.timeScale = 1f;

		//change the mode to zero, which is the ready go firing with everything!!
		gui_script.Mode = 0;

		//to check whether the tut_manager is exist or not.
		//including this condition for the safety purpose, as some of the levels 
		//do not have any tutorial associated with it.
		if (GameObject.FindGameObjectWithTag ("tut_manager")) {
			// Only levels with a tut_manager get the custom start call.
			GameObject.FindGameObjectWithTag ("tut_manager").SendMessage ("custom_start");

		} else {
			// Levels without a tutorial only print this.
			print ("tut_manager not found");
		}

		//called the firing, one can get out the firing
		//instructions from the Menu, look at the scenes.
		StartCoroutine (gui_script.permit_to_fire ());

		//after the game started, just play the sounds, how dude... we shoot them all!!
		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			// Level 1 always plays the line; other levels play it about half the time, since the
			// integer Random.Range gives 0 or 1.
			if (Random.Range (0, 2) == 0 || level_no == 1) {
				// Played at the start of play.
				GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_kill_them_all");
			}
		}

		//disabling the rest of the script
		enabled = false;

		//to play the click sound
		Camera.main.SendMessage ("play_click_sound");
	}
}
