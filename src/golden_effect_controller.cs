/*
 * Drives the golden bullet's slow-motion kill shot. Awake stops enemies, halves the time scale and
 * hides the zoom panel, and sets is_golden_bullet, which stays true until golden_bullet_setter
 * resets it. dummy_graphics then sends the target point and the hit object, and start_moving
 * begins the flight and the camera animation. Update moves the bullet in a straight line while
 * easing time toward 0.1. On arrival the controller deals the damage, restores normal time, plays
 * the hit sound, hands the camera back and destroys the bullet.
 */
using UnityEngine;

public class golden_effect_controller : MonoBehaviour
{
	public static bool is_golden_bullet = false;
	public GameObject cam_object;
	
	Vector3 final_target;
	GameObject final_gb;
	bool start_movement = false;
	float speed_of_bullet = 200;
	float bullet_damage_value = 10;

	float time_of_lerper = 0.25f;

	GameObject zoom_panel;
	Animation cam_anim;

	void Awake ()
	{
		stop_all_enemies ();
		Time.timeScale = 0.5f;

		is_golden_bullet = true;

		if (GameObject.FindGameObjectWithTag ("zoom_panel") != null) {
			zoom_panel = GameObject.FindGameObjectWithTag ("zoom_panel");

			zoom_panel.SetActive (false);
		}
	}

	// Use this for initialization
	void Start ()
	{
		speed_of_bullet = 10f;

		if (GameObject.FindGameObjectWithTag ("interactive_sound") != null) {
			GameObject.FindGameObjectWithTag ("interactive_sound").SendMessage ("play_golden_shot");
		}

		cam_anim = cam_object.GetComponent<Animation> ();
		// The flight lasts the clip length divided by 14.5 in scaled seconds. For example, a 2.9 s
		// clip gives 0.2 s, while the clip itself plays at 2.5 times speed.
		time_of_lerper = cam_anim ["cam_anim1"].length / 14.5f;
		cam_anim ["cam_anim1"].speed = 2.5f;
		start_position = transform.position;
	} 

	float speed_lerper = 0;
	Vector3 start_position;
	
	// Update is called once per frame 
	void Update ()
	{
		if (Time.timeScale <= 0)
			return;

		// The bullet waits here until start_moving is called.
		if (start_movement == false)
			return;

		// speed_lerper reaches 1 after time_of_lerper scaled seconds. Lerp clamps above 1, so the
		// bullet then stays at the target.
		speed_lerper = speed_lerper + Time.deltaTime / time_of_lerper;
		
		// Time scale slides toward 0.1 at 0.5 per scaled second. Starting from 0.5, it takes 0.8
		// scaled seconds to get there.
		Time.timeScale = Mathf.MoveTowards (Time.timeScale, 0.1f, 0.5f * Time.deltaTime);
		
		transform.position = Vector3.Lerp (start_position, final_target, speed_lerper);
		
		// If the hit object no longer exists, the bullet stays at the target and the final effect
		// does not run.
		if (speed_lerper >= 1 && final_gb != null) {
			manipulate_final_effect ();
		}
	}
	
	public void set_final_target (Vector3 target_to_set)
	{
		final_target = target_to_set;
		transform.LookAt (final_target);
	} 
	
	public void set_final_gb (GameObject gb_to_set)
	{
		// A null object is ignored, and any earlier target object is kept.
		if (gb_to_set != null) {
			final_gb = gb_to_set;
		}
	} 
	
	public void manipulate_final_effect ()
	{
		// Only enemy, body or chest targets take damage. Body and chest parts pass 10000 to their
		// enemy_damage parent, while an enemy-tagged object receives it directly.
		if (final_gb.tag == "enemy_soldier" || final_gb.tag == "body" || final_gb.tag == "chest") {
			bullet_damage_value = bullet_manager.Instance.bullet_damage_capacity;

			if (final_gb.tag == "body" || final_gb.tag == "chest") {
				final_gb.GetComponentInParent<enemy_damage>().SendMessage ("damage_is", 10000f);
			} else {
				final_gb.SendMessage ("damage_is", 10000f);
			}
		}

		Time.timeScale = 1;

		gameObject.SendMessage ("play_hit_sound");

		stop_cam_nullparent ();

		if (zoom_panel != null) {
			zoom_panel.SetActive (true);
		}

		Destroy (gameObject);
	}
	
	public void start_moving ()
	{
		start_movement = true;
		
		// SendMessage without options needs a receiver here, such as fade_in_out.
		gameObject.SendMessage ("fade_out");
		
		Time.timeScale = 0.5f;
		
		start_cam_animation ();
	}
	
	public void start_cam_animation ()
	{
		Animation cam_anim = cam_object.GetComponent<Animation> ();
		cam_anim.CrossFade ("cam_anim1", 0.01f);
	}
	
	public void stop_cam_nullparent ()
	{
		// Unparenting the camera first keeps it out of the Destroy that follows in
		// manipulate_final_effect.
		cam_object.transform.parent = null;

		Animation cam_anim = cam_object.GetComponent<Animation> ();
		cam_anim.Stop ();

		cam_object.SendMessage ("start_backing", gameObject);
	}

	public void stop_all_enemies ()
	{
		// Enemies without golden_shot_stop_navmesh_agent are skipped without error.
		GameObject [] enemy_list = GameObject.FindGameObjectsWithTag ("enemy_soldier");

		if (enemy_list.Length > 0) {
			foreach (GameObject enemy_obj in enemy_list) {
				if (enemy_obj != null) {
					enemy_obj.SendMessage ("golden_shot_stop_navmesh_agent", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
