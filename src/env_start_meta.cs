using UnityEngine;

/// <summary>
/// Picks the skybox, ambient light, fog and (in one mode) light colour at level start; skyboxes and
/// ambient_color must line up and be the same length.
/// </summary>
public class env_start_meta : MonoBehaviour {

	/// <summary>
	/// Only use_fog changes fog density.
	/// </summary>
	public enum fog_checker
	{
	
		/// <summary>
		/// Fog density is set to a random value between the two limits.
		/// </summary>
		use_fog,
		/// <summary>
		/// Leaves fog settings as they are.
		/// </summary>
		no_fog
	
	}

	/// <summary>
	/// seq is never handled in Start, so with that choice nothing is changed.
	/// </summary>
	public enum start_effects
	{
	
		/// <summary>
		/// The sky index is random.
		/// </summary>
		random,					//randomly selected
		/// <summary>
		/// Up to random_after_no, levels use public_seq_array; after that the index is random.
		/// </summary>
		random_after,			//randomly selected after some number of the level up till now!!
		/// <summary>
		/// The index comes from public_seq_array, and a -1 entry falls back to random.
		/// </summary>
		public_seq,				//explicitly selected after some number of levels
		/// <summary>
		/// No branch handles this value.
		/// </summary>
		seq				//following one after another, (0,1,2,3) and again (0,1....)

	}

	//for start effects, this script is written!
	public Material[] skyboxes;						//skyboxes
	/// <summary>
	/// Same index as skyboxes; a shorter array throws when the index goes past its end.
	/// </summary>
	public Color[] ambient_color;					//different ambient colors, realted to the skybox!

	/// <summary>
	/// Indexed by GameManager.level_no; each entry must be a valid skybox index, or -1 in
	/// public_seq mode.
	/// </summary>
	public int[] public_seq_array;					//the public seq_array, make sure that all the elements are matched with the room/skybox permutations and combinations

	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	int[] seq_array;								//private access manager!

	/// <summary>
	/// Compared with level_no using &lt;=, so with a value of 3, levels 0 to 3 take the fixed
	/// sequence.
	/// </summary>
	public int random_after_no;						//randomise after no __ of levels!

	/// <summary>
	/// Picks which branch of Start runs.
	/// </summary>
	public start_effects start_effects_type;		//start_effect type tells which type of skyboxes needs to be choosen.	

	/// <summary>
	/// Only affects fog density and colour.
	/// </summary>
	public fog_checker fog_value;					// If fog value for the environment should be used or not

	/// <summary>
	/// Only the random_after mode tints this light.
	/// </summary>
	public Light dir_light;							//directional light to be set!

	/// <summary>
	/// Fog density is drawn between 0.002 and 0.003; an env that should have no fog gets the lower
	/// value, not zero.
	/// </summary>
	float fog_intial_value = 0.002f,				//variable for the manual fog effects (not using unity's fog script, as for the specific looks, I am mentioning this here only!)
		  fog_final_value = 0.003f;


	// Use this for initialization
	void Start () {

		


		//get the intial number as random, 
		//because the usage for the seq, public_seq styles, random is never used !!
		int sky_index = Random.Range (0, skyboxes.Length);

//		if this function, is intial for the first style
		if (start_effects_type == start_effects.random) {

			//for safety check
			if (skyboxes [sky_index] != null) {
				
				//start with assigning the skybox
				RenderSettings.skybox = skyboxes [sky_index];
			}

			//get the ambient_color from the environment,
			RenderSettings.ambientLight = ambient_color [sky_index];

			//if the fog is to be used, use this
			if (fog_value == fog_checker.use_fog) {
				// Fog colour follows the ambient colour so the sky, light and fog match.
				RenderSettings.fogColor = ambient_color [sky_index];
				// Random.Range with floats, so any value between the two limits is possible.
				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);

				//if this environment does not want fog!!
				if (GameObject.FindGameObjectWithTag("env") != null) {
					// Only the first env-tagged object found is read, and it must carry
					// array_start_pos.
					bool check = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ().should_not_fog;

					//no fog to be set!!
					if (check) {
						// The lower fog limit is kept as the least fog possible.
						RenderSettings.fogDensity = fog_intial_value;
					}

				}
			}


		} else if (start_effects_type == start_effects.random_after) {


//			if this effects selected, then
//			also taking care of the game's 3 consecutive levels, and others!!!
			if (GameManager.level_no <= random_after_no) {
				// Only levels inside the array use it; past its end the random index stays.
				if (GameManager.level_no<public_seq_array.Length) {
					// Unlike public_seq, a -1 entry is not skipped here, so it would index
					// skyboxes with -1 and throw.
					sky_index = public_seq_array [GameManager.level_no];			//selecting the public_seq_index!!
				}
			}

			//for safety check
			if (skyboxes [sky_index] != null) {

				//start with assigning the skybox
				RenderSettings.skybox = skyboxes [sky_index];
			}

			//get the ambient_color from the environment,
			RenderSettings.ambientLight = ambient_color [sky_index];

			// Only this mode tints the directional light.
			if (dir_light != null) {
				// Same index as the ambient colour.
				dir_light.color = ambient_color [sky_index];
			}

			//if the fog is to be used, use this
			if (fog_value == fog_checker.use_fog) {
				// Same fog handling as the random mode.
				RenderSettings.fogColor = ambient_color [sky_index];
				// Density between the two limits.
				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);

				//if this environment does not want fog!!
				if (GameObject.FindGameObjectWithTag("env") != null) {
					// Same env lookup as in the random mode.
					bool check = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ().should_not_fog;

					//no fog to be set!!
					if (check) {
						// The lower limit is used as the no-fog value.
						RenderSettings.fogDensity = fog_intial_value;
					}

				}
			}

		} else if (start_effects_type == start_effects.public_seq) {

			// Levels past the array end keep the random index.
			if (GameManager.level_no < public_seq_array.Length) {
				// -1 means "random for this level".
				if (public_seq_array[GameManager.level_no]!=-1) {
					// This index must be below skyboxes.Length.
					sky_index = public_seq_array [GameManager.level_no];			//selecting the public_seq_index!!
				}
			}


			//for safety check
			if (skyboxes [sky_index] != null) {

				//start with assigning the skybox
				RenderSettings.skybox = skyboxes [sky_index];
			}

			//get the ambient_color from the environment,
			RenderSettings.ambientLight = ambient_color [sky_index];

			//if the fog is to be used, use this
			if (fog_value == fog_checker.use_fog) {
				// This mode does not check the env no-fog flag.
				RenderSettings.fogColor = ambient_color [sky_index];
				// Density between the two limits.
				RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);
			}
		}
		
		
	}



	/// <summary>
	/// Can be called again to pick a new fog density; it does not check the env no-fog flag.
	/// </summary>
	public void fog_settings()
	{
		// No change when fog is off.
		if (fog_value == fog_checker.use_fog) {
			// Density between the two limits.
			RenderSettings.fogDensity = Random.Range (fog_intial_value, fog_final_value);
		}
	}

}
