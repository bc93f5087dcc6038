using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Soldier AI: wanders between free points from position_distributor until start_firing, then moves
/// between cover points from dest_positions, crouches at blockers or runs round pillars, and
/// settles there after fifteen firing checks.
/// </summary>
public class enemy_movement1 : MonoBehaviour {

	/// <summary>
	/// Start replaces any inspector value with the first Animator found in the children.
	/// </summary>
	public Animator anim;										//this will animate the player, (also disables the component initially)

	Transform player_look_pos;									//will store the player look position

	position_distributor pos_dest;								//this is the script, for the position_distribution
	dest_positions dest_positions_script;						//this is the script,  for the distribution during the firing mode

	enemy_damage en_dam;										//enemy_damage script component, 
																//will tell us whether the soldier is dead or not

	Vector3 target_point_wand;									//will store the wandering position
	/// <summary>
	/// Checked against the soldier's position every fifth frame; it stays at the default zero
	/// vector until the first firing point is given.
	/// </summary>
	Vector3 target_point_firing;								//will store the target point, during the firing mode (in firing mode)

	NavMeshAgent navmesh;										//to get the navmesh component (for wandering and firing mode)

	/// <summary>
	/// Once start_firing sets this, move_next_target stops sending wandering moves.
	/// </summary>
	bool stop_next_pos=false;									//after the intital firing has been done, the soldier will continue to stay there 
																//but, so walking

	int counter;												//for the wandering process, just move to a certain distance by counter counting more than
																//5 frames
	int recieve_pos_wand = -1;									//will store the current wandering position index
	/// <summary>
	/// Own counter so the firing check does not share frames with the wandering check.
	/// </summary>
	int counter_firing_mode;									//for the firing mode, will check the certain distance,
																//in each optimized four frame

	int counter_pillar;											//will store the counter for the pillar, (for reaching at a certain pillar distance, (meaning nearby)

	/// <summary>
	/// True from the moment the look animation is seen playing until it ends; while true no new
	/// wandering arrival is handled.
	/// </summary>
	bool seeing_around;											//will store the bool value whether the soldier is seeing around
																//(where should i go??) (should i go there or there!!)

	int recieve_pos_firing = -1;								//will store the current index of the target point (in firing mode)

	/// <summary>
	/// Lets start_firing ask for the first firing point only once, however often it is called.
	/// </summary>
	bool is_firing_mode_not_on_yet = true;						//before the initial firing mode gets activated, this variable will be true only

	/// <summary>
	/// Separate from en_dam.is_dead so the shutdown runs only on the first dead frame.
	/// </summary>
	bool is_soldier_dead;										//will check whether the soldier is dead.

	/// <summary>
	/// Set back to true whenever firing mode starts.
	/// </summary>
	bool firsttime_look_towards_player_bool = true;				//whenever the soldier goes to the target point, for the second, third time, the player will check
																//only once whether the soldier is looking at the target point, then it will go there and settle down.

	bool crouching = false;										//will store the value, whether the soldier is crouching or not
																//this will be true, soldier already sitted in the cover mode
																//only when it is satisfied that it is at the target point

	int fifteen_times;											//after the soldier is at the target point, it will act like it is going to fire now.
																//so, this is the counter in which, soldier will rotate around 360.degree 15 times
																//then it will go and fire
																//so after 15 times of looking around, then it will fire
																//the soldier will only face towards the player



	bool firing_mode_activated;									//will tell us whether the firing mode is on or off


	//this is for with banter, for looking at somethng:
	//1) normal idle jerk mode
	//2) normal look here there

	//one of them is selected in the beginning:
	int altering_look_here_there = 0;


	/// <summary>
	/// Wandering destination, set only by set_next_firing_pos and only before firing mode.
	/// </summary>
	Transform target_transform;									//variable, for changing the target_transform whether we can go into the firing mode or not

	/// <summary>
	/// Firing destination, set by set_next_firing_pos_for_firing; move_firing_positions reads it a
	/// tenth of a second later.
	/// </summary>
	Transform target_transform_for_firing;						//variable for changing the target_transform whether we are currently in the firing mode
																//so only update this variable, and go to the target_point

	//for hte pillar, things are getting very complicated
	//basic use of block is when they jerk for at least 360.<degree> so, that player can take this
	//during cover mode, until the soldier does not want to fire..


	bool pillar_bool;											//if the destranation location is the pillar, then set it to true


	/// <summary>
	/// Taken from the firing target when it is a pillar, and asked for the run-to spot at that
	/// pillar.
	/// </summary>
	target_properties target_pro_script;						//for the pillar, it will get the script of the obj which is the destination of the soldier

	int fifteen_times_pillar;									//after successfully arrived on that pillar, then the soldier will watch around 360 for 15(counter) times,
																//this variable will store the counter




	Transform rec_pos_pillar;									//will store hte transform position of the destination of the soldier.




	/// <summary>
	/// Set back to false when the soldier leaves the pillar, so each pillar gets its run-to step once.
	/// </summary>
	bool one_time; 												//to make sure that the code executes only once!


	/// <summary>
	/// Set once the firing animation at the pillar has been seen; from then on the end of that
	/// animation is counted.
	/// </summary>
	bool pillar_check;											//for checking, whether the soldier started the firing and then switching over to the next position (i.e. Crouching mode)


	// Use this for initialization
	void Start () {

		//to get the references of these variables
		anim = GetComponentInChildren<Animator> ();
		// The NavMeshAgent must be on this object; it is destroyed when the soldier dies.
		navmesh = GetComponent<NavMeshAgent> ();
		// The soldier needs enemy_damage on the same object; Update reads is_dead from it every
		// frame.
		en_dam = gameObject.GetComponent<enemy_damage> ();
		// Needs one object tagged dest_wand in the scene.
		pos_dest = GameObject.FindGameObjectWithTag ("dest_wand").GetComponent<position_distributor> ();
		// Needs one object tagged Player in the scene.
		player_look_pos = GameObject.FindGameObjectWithTag ("Player").GetComponent<Transform> ();

		//to get the destination position angles, get positions (destination positiion are used in the firing mode)
		get_destination_position_script ();
		// -1 means the soldier has no wandering point to free yet.
		pos_dest.get_random_position (this, recieve_pos_wand);
		
	}
	
	// Update is called once per frame
	void Update () {

		//if the soldier is dead and is_soldier_dead by default is false
		if (en_dam.is_dead && !is_soldier_dead) {

			//set is_soldier_dead to true
			//stop the nav_mesh, 
			//remove all the charcter,
			//nav_mesh removal is very important, as the agents occupies a large amount of memory
			is_soldier_dead = true;
			// Runs once, on the first frame en_dam reports death.
			stop_nav_mesh ();
		}

		//as is_soldier_dead is true in next path, so simply go back, no other updates will get executed further
		//this is protecting firing, and wandering around
		if (is_soldier_dead) {
			// After death nothing below may touch the navmesh, because stop_nav_mesh may have
			// destroyed it.
			return;
		}


		//wandering path
		//for the optimization purpose, after five frames, a query will be made, to see whether soldier is nearby the target point
		//then stop, and look around or any idle activity

		counter++;

		//after the counter 5, go ahead, and calculate
		if (counter >= 5) {

			//set counter to zero again
			counter = 0;

			//get the distance between the soldier and the target position
			float dist = Vector3.Distance (transform.position, target_point_wand);

			//if the distance is less than the value 1, and also soldier is not seeing around like an idle
			//and the firing_mode is also not activated 
			//then stop the agent, and start seeing around, and nothing other action can be performed
			if (dist <= 1 && !seeing_around && !firing_mode_activated) {

				//reset the path
				navmesh.ResetPath ();
				//stop the soldier
				navmesh.Stop ();

				//the below code sets, the animation, for the soldier to look here and there, and not allow it to see any other animation
				//there are only two types of animation the code will be using whehter to go with the idle look, or idle jerks
				if (altering_look_here_there == 0) {
					// The arrival look alternates: variant 0 first, then variant 1, then back to
					// 0.
					anim.SetBool ("look_here_there", true);  
				} else if (altering_look_here_there == 1) {
					anim.SetBool ("idle_look", true);
				}

				//the below code is for precaution, in which, the soldier has not started seeing around, and doing other animation between this code
				//
				if (altering_look_here_there == 0) {
					// The flag is set only once the animator is in the tagged state; until then
					// each fifth-frame check sets the bool again.
					if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("look_here_there_tag")) {
						// From here on the arrival check is skipped until the look animation ends.
						seeing_around = true;
					} 
				} else if (altering_look_here_there == 1) {
					// Same wait for the idle look variant.
					if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("idle_look_tag")) {
						seeing_around = true;
					}
				}
			}
		}

//here above is what did we do up till now, mainly nothing, we have tested the position of the next destination/target pos and started seeing around

		//if we have started seeing around, and the animation has done, disable the previous animation
		//no animation should be sleeping and kickstart, when soldier is in the view area,
		//in the view, behaviours should be like either jerk around, or just look around.
		if (altering_look_here_there == 0) {
			// Runs every frame, so the end of the look animation is seen without the five-frame
			// delay.
			if (seeing_around) {
				// Leaving the tagged state means the look has played out, so the next variant is
				// chosen and a new point is asked for.
				if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("look_here_there_tag")) {

					//disable boolean for seeing around
					seeing_around = false;

					//disable animation
					anim.SetBool ("look_here_there", false);

					//increment position
					altering_look_here_there++;

					//get the new random position
					pos_dest.get_random_position (this, recieve_pos_wand);
				}
			}
		} else if (altering_look_here_there == 1) {
			// The second variant's end is handled the same way, but the choice goes back to 0.
			if (seeing_around) {
				// Leaving the idle look state ends this variant.
				if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("idle_look_tag")) {

					//disable the animations
					seeing_around = false;
					// Cleared before asking for a point so the animator does not replay the look.
					anim.SetBool ("idle_look", false);
					// Back to the first variant, so the two looks keep alternating.
					altering_look_here_there = 0;

					//get the new random positions
					pos_dest.get_random_position (this, recieve_pos_wand);
				}
			}
		}


		//for the preparation for going to the next position of soldiers hand,

		//by the start_firing function, 
		//firing_mode_activated bool has been set to true 






		//after that the soldier will be in the active firing mode
		//now suppose we want to go up to the target_point_wand position

		//we will randomise between the intial phase, so that the game does not become monotonous

		counter_firing_mode++;

		//but yeah we will only go to the next position only 
		//when the count reaches more than 5
		if (counter_firing_mode >= 5) {
			// Arrival counts only in firing mode, since target_point_firing stays at the default
			// zero vector until then.
			counter_firing_mode = 0;

			//again calculate the distance, to see if the soldier is atleast near the target position
			float dist = Vector3.Distance (transform.position, target_point_firing);

			//if the distance is less than or equal to 1, and crouching is false
			if (dist <= 1 && !crouching && firing_mode_activated) {

				//reset the path, 
				navmesh.ResetPath ();
				//stop the soldier, 

				navmesh.Stop ();

				//set two animations to false, scared_run, and after_fire_simple_run
				anim.SetBool("after_fire_simple_run",false);
				// Both run animations are cleared so the cover animations can take over.
				anim.SetBool ("scared_run", false);


				//after reaching there, we will simply check, whether the target point in the target_transfom_for_firing more than 1, and block or not
				//just look at the target, script

//firing position can be of two type, either block
				//or the pillar, so there are two variables for checking
				if (target_transform_for_firing.gameObject.GetComponent<target_properties> ().is_blocker) {

					//so block is common thing
					//in this condition, he needs to orient himself, so that he can fire
					anim.SetBool ("crouch", true);

					//one frame is needed for orientation, as a single transition frame is needed?
					//I don't know, but transition of single frame is impossible, and animator says wrong thing???
					anim.SetBool ("one_frame", true);

					//switched off other animations!!

					anim.SetBool ("after_fire_simple_run", false);

				}

//but if the target_point is the pillar type, we need to do a bit additional stuff, to make he acting animation work!
				if (target_transform_for_firing.gameObject.GetComponent<target_properties> ().is_pillar) {

					//get the target properties, so as to get the destination positions!!
					target_pro_script = target_transform_for_firing.gameObject.GetComponent<target_properties> ();

					//set parameters for the start/active firing again
					anim.SetBool ("crouch", false);
					// The pillar path stands instead of crouching.
					anim.SetBool ("idle_pillar", true);                                             //switched off other needed animations!

					//reset the nav path, to start changing all this
					navmesh.ResetPath ();
					// Stopped again so the soldier stays put while the idle pillar animation
					// starts.
					navmesh.Stop ();

					//	when that parageursor is being done, change the pillar boolean variable, so that later we will do something
					if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("idle_for_pillar")) {
						// Set only after the animator reaches the idle pillar state; until then
						// later fifth-frame checks try again.
						pillar_bool = true;
					}

				}


				// For a blocker, crouching counts as started only once the firing animation is
				// seen, so the end of firing is later measured from it.
				if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {
					// While crouching is true this whole arrival step is skipped.
					crouching = true; 			//crouching is set to true, and then in the next optimized timestamp, this code will be executing
				}
			}

		}





//		when that parageursor is being done in this optimized step, and only when pillar bool true, we start the pillar layer reaching code
		if (pillar_bool && !one_time) {
			// The pillar gives a second spot to run to once the soldier has reached it.
			rec_pos_pillar=target_pro_script.get_pillar_new_destination();	         //gets the target_transfrom from the target pillar, unknown!!
			navmesh.ResetPath (); 						//reset path again
			// Path reset and Resume are needed because the agent was stopped on arrival.
			navmesh.SetDestination (rec_pos_pillar.position); //set the new destination position
			// Resume undoes the earlier Stop; without it the agent keeps its path but does not
			// move.
			navmesh.Resume ();				    //set the agent to move

//			since pillar bool is true, animation-change the idle_pillar to the after_pillar_run
			anim.SetBool ("idle_pillar", false);
			// Switches from standing idle to the run that goes with the new path.
			anim.SetBool ("after_pillar_run", true);
			// Stops the new destination being set again every frame while pillar_bool stays true.
			one_time = true;			                //one time is made true, so that for the next optimized update, this condition should not execute
		}



		//the counter for starting the calculations, when the soldier has reached the pillar destination
		counter_pillar++;

		//say the pillar+bool is true, it might be waiting for the soldier to reach.the soldier has.
		//or the code is not made so bad, no worries.
		if (counter_pillar >= 5&&pillar_bool) {
			// Checked every fifth frame while pillar_bool is true.
			counter_pillar = 0;

			//after that, get the distance between the destination pos of the soldier, and hte pillar.
			float dist = Vector3.Distance (transform.position, rec_pos_pillar.position);

			//if the distance is less tah 2, then start cooking some amazing stuffs, ahaha
			if (dist < 2f&&pillar_bool) {

				//start looking towards the player
				gameObject.transform.LookAt (player_look_pos);

				//reset the nav mesh agent,
				navmesh.ResetPath ();
				// Stopped at the spot, facing the player, before the firing animation.
				navmesh.Stop ();

				//animation
				anim.SetBool ("after_pillar_run", false);
				// one_frame is cleared again only after fifteen counted checks.
				anim.SetBool ("start_fire_for_pillar", true);
				// Reset after the fifteenth check so the next move is not stuck in the firing
				// transition.
				anim.SetBool ("one_frame", true);


			}

			// From here on the end of the pillar firing animation is watched.
			if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {
				// Checked every fifth frame, so a firing state shorter than five frames can be
				// missed.
				pillar_check = true;
			}

		}


		//check if the pillar bool is true, and pillarchek is true then, go ahead the agent will set the check pillar to false and will
		if (pillar_bool && pillar_check) {

			//if the firing_stand_tag animatior is false on 0, meaning that he has stopped firing and he wants to change the script
			if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {

				// Runs once per firing round at a pillar, since pillar_check is cleared below and
				// set again only by the next firing animation.
				print ("print for fire, for pillar");

				//for check, only one time
				if (firsttime_look_towards_player_bool) {
					// Turns to the player only on the first counted frame after each switch to
					// firing mode.
					gameObject.transform.LookAt (player_look_pos);
					// Cleared so later frames keep their facing.
					firsttime_look_towards_player_bool = false;
				}
				//now increment the fifteen variable, we need the firing things now.
				fifteen_times_pillar++;
				// Cleared so the next count waits for a fresh firing animation.
				pillar_check = false;
				//to be more safe on the crouching animation, let us think that he is standint there only, again and again
				anim.SetBool ("crouch", false);
			}
		}

		//if fifteen has reached 15, go a head with the firing position, as I would have said it clearly.
		if (fifteen_times_pillar == 15) {
			//removing other parameters, crouching false, starting branches off, and fire_simple_run false
			anim.SetBool ("one_frame", false);
			// Reset so the next stop at a pillar counts from zero again.
			fifteen_times_pillar = 0;				//for future purpose
			// Cleared so the firing animation does not play again on the next run.
			anim.SetBool ("start_fire_for_pillar", false);
			// A run back to a new cover point starts here.
			anim.SetBool ("after_fire_simple_run", true);
			// Slower after firing at a pillar.
			navmesh.speed = 4f;						//agar pillar paer gaya hai to speed kam kardo, kyunki full speed to fire kar diya hoga. 				//agar pillar paer gaya hai to speed kam kardo, kyunki full speed to fire kar diya hoga.
			// Ends the pillar checks; one_time is cleared so the next pillar gets its run-to spot.
			pillar_bool = false;
			one_time = false;

			//now get the new position for the firing, and wander around
			dest_positions_script.get_random_position_for_firing (this, recieve_pos_firing);
		}


		//similar process for the blocks, like one branch check, and get what to do.
		if (crouching) {

			//so if the animation related to the fire is ultimately complete, then go ahead
			if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("firing_stand_tag")) {

				//look towards the player to start firing and warn him!! (the sucking player)

				if (firsttime_look_towards_player_bool) {
					// Same single turn to the player as on the pillar path.
					gameObject.transform.LookAt (player_look_pos);
					firsttime_look_towards_player_bool = false;
				}

				// Runs once per firing round at a blocker, since crouching is cleared below and
				// set again only by the next firing animation.
				print ("print for fire, for blocker");

				//the code need not to execute for like the hundered times, so make sure that, it will only execute for
				//fifteen times.
				fifteen_times++;
				// Cleared so the next count waits for a fresh firing animation.
				crouching = false;
				// Stands up from crouching between rounds.
				anim.SetBool ("crouch", false);
			}
		}



		//after fifteen times has done, now perform new expect random logic resetting one everything to normal, like make crouch false,
		//start branches off (otherwise this animation will be everytime playing) and fire_simple run
		if (fifteen_times == 15) {
			// After fifteen firing rounds at a blocker the soldier gives up the spot.
			anim.SetBool ("one_frame", false);
			// Reset so the count starts again at the next cover.
			fifteen_times = 0;				//for future purpose
			// Cleared here too so shared flags stay off whichever cover type came before.
			anim.SetBool ("start_fire_for_pillar", false);
			// The run animation is set twice here; the second set has no further effect.
			anim.SetBool ("after_fire_simple_run", true);
			// Same slower speed after firing as on the pillar path.
			navmesh.speed = 4f;						//agar pillar paer gaya hai to speed kam kardo, kyunki full speed to fire kar diya hoga.
			// Already false when the count reaches 15; set again to be sure.
			crouching = false;
			//agar pillar paer gaya hai to speed kam kardo, kyunki full speed to fire kar diya hoga.
			anim.SetBool ("after_fire_simple_run", true);

			//new random logic for the soldier to seek new place
			dest_positions_script.get_random_position_for_firing (this, recieve_pos_firing);
		}
	}




	//this call for moving the soldier to the next position, only for the wandering phase
	void move_next_target()
	{

		//check that I should re run??
		if (!stop_next_pos) {

			//after the stop_next_pos is false, you will re run the cycle, as we want to change the target positions
			navmesh.SetDestination (target_transform.position);				//set the destination to the change target position
			// Resume undoes the Stop done when the soldier reached the previous point.
			navmesh.Resume ();												//resume a small movement to the soldier
			// Stored for the every-fifth-frame arrival check.
			target_point_wand = target_transform.position;					//just compute it for the check calculations
		}

	}



	/// <summary>
	/// Called through Invoke 0.1 seconds after a new firing point is set, so the run starts a
	/// moment after the point is chosen.
	/// </summary>
	void move_firing_positions()
	{

		//first the animation should be scared_run
		//I mean atleast player should know that soldier is looking for the cover, so that he can plan
		//his next move effectively.

		if (firing_mode_activated) {
			// The scared run is shown only in firing mode.
			anim.SetBool ("scared_run", true);
		}

		//from the crouching position, shit is running yaar
		anim.SetBool ("crouch", false);

		// Crouch and crouching are cleared so the new arrival is handled from scratch.
		navmesh.SetDestination (target_transform_for_firing.position);
		// While crouching were true, the next arrival would be ignored.
		crouching = false;
		// Resume needed because arrival stopped the agent.
		navmesh.Resume ();		

		// Stored for the every-fifth-frame arrival check.
		target_point_firing = target_transform_for_firing.position;
	}



	//after the soldier has been killed, and is dead already set on, then run this
	//and we are running this on the player on, because it will be better this way on the player physics!
	public void stop_nav_mesh()
	{

		//if the navmesh is still there, then go ahead with the destroying of this code
		if (navmesh != null) {

			//stop the soldier, and remove the navmesh from here
			navmesh.Stop ();
			// The path is dropped whether or not the agent has one.
			navmesh.ResetPath ();

			//if the enemy is really dead, then make the clean shutdown as necessary for the soldier
			if (en_dam.is_dead) {
				// The agent is disabled before it is destroyed, and then this script stops
				// updating.
				navmesh.enabled = false;
				// Update's death guard returns early, so nothing reads the destroyed agent
				// afterwards.
				Destroy (navmesh);
				// Stops Update from running again on a dead soldier.
				this.enabled = false;
			}
		}
	}



	//entering the firing mode started
	//tentatively also one changes
	public void start_firing()
	{

		//set the necessary variables, to be active by default
		//this function gets activated only one time (when the soldier is about to enter the firing modde)
		//in the end one animation is set to true, so that the soldier starts running

		anim.SetBool("after_fire_simple_run",false);
		// The wandering look animations are cleared so they cannot hold the soldier in place.
		anim.SetBool ("look_here_there", false);
		// The idle look variant is cleared for the same reason.
		anim.SetBool ("idle_look", false);
		// Scared run is set here with no check, so the hit_tag check below does not hold it back.
		anim.SetBool ("scared_run", true);
		// Resets the single turn to the player for the first firing round.
		firsttime_look_towards_player_bool = true;

		// From now on set_next_firing_pos ignores wandering points and the wandering arrival check
		// is skipped.
		firing_mode_activated = true;
		// Together with firing_mode_activated this stops further wandering moves.
		stop_next_pos = true;

		//include this check for safety check, beacause we dont want to make soldier look in between anything
		//only look towards the player
		if (!anim.GetCurrentAnimatorStateInfo (0).IsTag ("hit_tag")) {
			// Skipped while a hit animation is playing; it repeats the same flag set above.
			anim.SetBool ("scared_run", true);
		}

		//now doing some work with the positions, as this function gets called only one time

		if (is_firing_mode_not_on_yet) {
			// Makes sure the dest_positions reference exists before the first request.
			get_destination_position_script ();
			// Blocks repeat requests, so calling start_firing again does not move the soldier to
			// another cover.
			is_firing_mode_not_on_yet = false;
			// Set again for the first firing round.
			firsttime_look_towards_player_bool = true;
			// recieve_pos_firing is still -1 here, so no point is freed.
			dest_positions_script.get_random_position_for_firing (this, recieve_pos_firing);
		}
	}


	//before the firing_mode gets on, this function will be used, in wandering
	public void set_next_firing_pos(Transform next_position, int next_point_index)
	{

		//first check, we are in the firing mode, or not,
		//it should be false
		if (!firing_mode_activated) {

			//get the new destination position to be arrived
			target_transform = next_position;
			// Kept so the next request to position_distributor can free this point.
			recieve_pos_wand = next_point_index;
			move_next_target ();
		}
	}


	//later after the fIring mode is true, and done with the animations, this kind of function can be called
	//then target and transform will make soldier move to that position

	public void set_next_firing_pos_for_firing(Transform next_position, int next_point_index)
	{

		//set the current valid target point
		//we don't require to check
		target_transform_for_firing = next_position;
		// Kept so the next request frees this point in dest_positions.
		recieve_pos_firing = next_point_index;
		// The move runs 0.1 seconds later; a second call before then changes the target the
		// pending move will use.
		Invoke ("move_firing_positions", 0.1f);
	}



	//just functions for the safety and passing the script objects
	public void get_destination_position_script()
	{

		// Looked up only once; needs an object tagged dest_pos in the scene.
		if (dest_positions_script == null) {
			// The dest_pos object must carry a dest_positions component.
			dest_positions_script = GameObject.FindGameObjectWithTag ("dest_pos").GetComponent<dest_positions> ();
		}
	}



	//this function is called by the Rifle golden shot script,
	//for making sure that, the agent does not move to anywhere
	//and also for stopping hence, finding path will also get stopped!
	public void golden_shot_stop_navmesh_agent()
	{
		// ResetPath drops the path and Stop halts the agent, so it stands still until something
		// else resumes it.
		navmesh.ResetPath();
		// Resume is called only by the move methods, so the soldier stays put until a new target
		// is set.
		navmesh.Stop ();
	}



}
