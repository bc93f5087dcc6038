using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Drives a vehicle along the nav mesh to one end point, stops inside a random stopping distance
/// and tells its weapon to fire; the first kill by barrel or by damage adds exactly one to
/// GameManager.humvee_destroyed.
/// </summary>
public class humvee_controller : MonoBehaviour {

	class_of_trans start_pos_script;	//access to start_pos
	class_of_trans end_pos_script;	//access to end_pos

	NavMeshAgent agent;					//reference to nav mesh

	int total_health = 100;				//the health of humvee
	int my_pos_id = -1;					//will store my spawn id
	int max_start_pos;					//will store the max no intial points
	int max_end_pos;					//will store the max no of end points

	bool is_moving;						//the humvee must be moving
	Vector3 target_point;				//will store the target point
	int counter;						//will check the distance from my target location
	float stopping_distance;			//distance when the humvee will stop and attack the player
	public GameObject weapon;			//humvee weapon
	bool is_destroyed;					//will check whether the humvee is destroyed or not

	public GameObject destroyed_car;    //when the humvee get's distroyed it will get the transform of that humvee and will spawn this destroyed car there
										//this car will act as cover for the player

	public GameObject air_strike_explosion;	//when the humvee is destroyed by heli strike, on that place this prefab will spawned

	// Use this for initialization
	void Start () {

		is_destroyed = false;																				//initially humvee is not destroyed

		// Both tagged objects must exist when Start runs, otherwise these lines throw and the
		// humvee never gets a destination.
		start_pos_script = GameObject.FindGameObjectWithTag ("humvee_spawn_pos").GetComponent<class_of_trans> ();	//get the access to script
		end_pos_script = GameObject.FindGameObjectWithTag ("humvee_end_pos").GetComponent<class_of_trans> ();		//get the access to script

		// The start point count is stored but never read here; only the end point count picks the
		// destination.
		max_start_pos = start_pos_script.trasn.Length;														//get the intial pos of start points
		max_end_pos = end_pos_script.trasn.Length;															//get the  intial pos of the end points

		agent = gameObject.GetComponent<NavMeshAgent> ();													//nav mesh copomnent

		// A set spawn id is honoured only when it indexes an end point; -1 or an id at or past the
		// end point count falls back to a random one.
		int id;

		//-1 is the default case if the id is not given, just random the humvees
		if (my_pos_id == -1 || my_pos_id >= max_end_pos) {

			//get the random position
			id = Random.Range(0, max_end_pos);
		} else {

			//get the id if there is no default case
			id = my_pos_id;
		}

		//set the end_points
		//set the target_point for distance calculation
		//set the speed of the humvee
		//set the humvee's is_moving to true
		//set the stopping distance
		agent.SetDestination (end_pos_script.trasn[id].position);
		// Kept apart from the agent so Update can measure straight-line distance without asking
		// the agent.
		target_point = end_pos_script.trasn [id].position;
		// Random.Range with floats covers the whole span, so any speed from 7 to 9 is possible.
		agent.speed = Random.Range (7f, 9f);
		is_moving = true;									
		// Integer overload of Random.Range, so the stopping distance is a whole number from 5 to
		// 14; the upper bound is excluded.
		stopping_distance = Random.Range (5, 15);
	
	}

	/// <summary>
	/// The distance is checked only every fifth frame; with a stopping distance of at least 5 the
	/// humvee cannot pass the whole stop zone in that gap at these speeds on a normal frame rate.
	/// </summary>
	void Update () {

		//if the humvee is moving
		if (is_moving) {

			//for the optimization
			counter++;

			//if the counter is greater than
			if (counter >= 5) {

				//assign zero again
				counter = 0;

				//get the distance from the target_point
				float dist = Vector3.Distance (transform.position, target_point);

				//if the distance is less than or equal to the stopping distance
				if (dist <= stopping_distance) {

					//stop the movement with the humvee
					agent.Stop ();

					//set the bool variable to false
					is_moving = false;

					//if the weapon is attached with the humvee
					if (weapon != null) {

						//it will start shooting at the player
						weapon.SendMessage ("start_firing");

					}
				}
			}
		}

	}

	//for the explosion of the humvee when shooted by barrel script
	public void explode()
	{

		//first the humvee must not be destroyed
		if (!is_destroyed) {

			//set the is_destroyed to true
			//also the humvee_destroyed variable increment, in the GameManager
			is_destroyed = true;
			// The is_destroyed guard makes sure one humvee counts once, even if a barrel and
			// bullets hit it in the same frame.
			GameManager.humvee_destroyed++;

			//if destroyed car prefab exists
			if (destroyed_car != null) {


				//then instantiate the destroyed car at the transform of the humvee
				GameObject car = Instantiate (destroyed_car, transform.position, Quaternion.identity);
				// The wreck takes the humvee's facing so the cover it gives matches where the
				// vehicle stood.
				car.transform.localEulerAngles = transform.localEulerAngles;

				//then destroy the humvee
				Destroy(gameObject);
			} else {

				//otherwise only destroy the humvee
				Destroy (gameObject);
			}
		}
	}


	//in the case where the humvee is not destroyed by the barrel shooting but, by bullet shooting by player.
	/// <summary>
	/// Damage the specified damage_amount.
	/// </summary>
	/// <param name="damage_amount">Damage amount.</param>
	/// 

	public void damage(int damage_amount)
	{

		//first if the humvee is already getting destroyed, then don't do any damage
		if (is_destroyed) {

			//return from here
			return;
		}

		//otherwise go ahead and do damage for the humvee
		total_health = total_health - damage_amount;

		//if the total health is less than zero and humvee is also not still destroyed
		//perform some logic again
		if (total_health < 0 && !is_destroyed) {

			//set the is_destroyed to true
			//increment the GameManager humvee_destroyed to one
			is_destroyed = true;
			// Health must go below zero, not to zero: with 100 health, four hits of 25 leave it
			// alive at 0 and a fifth hit is needed.
			GameManager.humvee_destroyed++;

			//if destroyed car has not been changed in the inspector section
			if (destroyed_car != null) {

				//then instantiate the destroyed car at the position of the humvee and spawn it to match the humvee transform
				GameObject car = Instantiate (destroyed_car, transform.position, Quaternion.identity);
				// Same orientation copy as in explode, so both kill paths leave the same wreck.
				car.transform.localEulerAngles = transform.localEulerAngles;

				//if the air_strike_explosion is not null
				//then spawn that prefab at the position of the humvee
				if (air_strike_explosion != null) {
					// Spawned before Destroy so the effect uses the humvee's position while it
					// still exists.
					Instantiate (air_strike_explosion, transform.position, Quaternion.identity);
				}

				//then destroy the humvee
				Destroy(gameObject);

			} else {

				//if the destroyed car is not changed in the inspector section
				//then spawn the air_strike_explosion prefab at the position of the humvee

				if (air_strike_explosion != null) {
					// With no wreck prefab, only the explosion effect marks the spot.
					Instantiate (air_strike_explosion, transform.position, Quaternion.identity);
				}

				//then destroy the humvee
				Destroy (gameObject);
			}
		}

	}


	//this is the spawn id set by the enemy spawner script, in the case when you want to specific humvee to spawn at already decided humvee destinatio
	/// <summary>
	/// Sets the spawn identifier.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void set_spawn_id(int id)
	{

		//get the id from the enemy spawner
		my_pos_id = id;
	}

}
