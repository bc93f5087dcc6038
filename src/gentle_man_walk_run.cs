/*
 * Walks a character through a chain of waypoints, playing a talk animation at each stop, and calls
 * the game manager's loss method when it reaches the end while its identity marks it as a high
 * target and the game has not ended. Start picks the first waypoint by spawn id, or by pos_index
 * on escape missions. Update freezes while the golden bullet effect runs or the character is dead.
 * An alarm sends it straight to the final waypoint.
 */
using UnityEngine;

public class gentle_man_walk_run : MonoBehaviour {
	public int points_to_go = 2;
	public float speed = 2f;
	public bool is_escape_mission;
	private int counter;
	private Transform dest_pos;
	private bool walk_or_run;
	private GameManager game_manager_script;
	private bool local_flag_for_alarm;
	private enemy_damage enemy_damage_script;
	private Animator anim_controller;
	private int pos_index;
	private bool once;
	public int my_spawn_id_is;

	void Start () {
		game_manager_script =GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>();
	enemy_damage_script = gameObject.GetComponentInParent<enemy_damage>();
		walk_or_run = true;
		if (is_escape_mission) {
			GetComponent<Animator> ().SetBool ("attack_start", true);
			speed = Random.Range (1f, 2f);
		}
		anim_controller = gameObject.GetComponent<Animator>();

		if(!is_escape_mission)
		dest_pos = GameObject.FindGameObjectWithTag("gentle_man_dest_pos").GetComponent<class_of_trans>().trasn[my_spawn_id_is];

		else
			dest_pos = GameObject.FindGameObjectWithTag("gentle_man_pos").GetComponent<class_of_trans>().trasn[pos_index];
		
	}

	void Update () {
if (golden_effect_controller.is_golden_bullet || enemy_damage_script.is_dead)
			return;
		if (anim_controller.GetCurrentAnimatorStateInfo (0).IsName ("last_talk")) {
			// The once flag lets each talk resume walking only the first time it nears its end; it
			// is reset when the next talk starts.
			if (anim_controller.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.9 && !once) {
				walk_or_run = true;
				once = true;
				anim_controller.SetBool ("talk", false);
			}
		}

		if (walk_or_run) {
			// MoveTowards never overshoots, so the position settles exactly on the waypoint.
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, dest_pos.position, step);
			transform.LookAt (dest_pos);

			counter++;
			// Arrival is tested only every fifth frame, within 0.2 units.
			if (counter >= 5) {
				counter = 0;
				float dis = Vector3.Distance (transform.position, dest_pos.position);
				if (dis <= 0.2f) {
					walk_or_run = false;

					// With points_to_go 2, the first arrival makes pos_index 1, so the character
					// talks and then heads to trasn[1]; the second arrival makes it 2, which ends
					// the route.
					pos_index += 1;
					if (pos_index >= points_to_go) {
						if (game_manager_script.is_game_ended ())
							;
						else if (gameObject.GetComponent<identity_shower>().target_is_high)
							game_manager_script.game_lost_called ();
					} else {
						anim_controller.SetBool ("talk", true);
						once = false;
						goto_next_pos ();
					}
}	}
}

// The local flag makes the alarm trigger start_action only once.
if (Gun.flag_alarmed && !local_flag_for_alarm) {
			start_action ();
			local_flag_for_alarm = true;


	}}

	public void start_action () {
		anim_controller.SetBool ("attack_start", true);
		speed = 2;
		dest_pos = GameObject.FindGameObjectWithTag ("gentle_man_pos").GetComponent<class_of_trans> ().trasn [(points_to_go-1)];
		// Setting pos_index to points_to_go means the next arrival takes the end-of-route branch.
		pos_index = points_to_go;
			walk_or_run = true;
	}

	public void goto_next_pos () {
		dest_pos = GameObject.FindGameObjectWithTag("gentle_man_pos").GetComponent<class_of_trans>().trasn[pos_index];
	}

	public void my_spawn_is_gentleman_is (int spawn_id) {
		my_spawn_id_is = spawn_id;
	}
}
