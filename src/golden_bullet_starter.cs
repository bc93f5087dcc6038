/*
 * Starts the golden bullet sequence. Enabling the object plays the fire sound. Start detaches the
 * barrel and muzzle and calls reached_at_point right away, which shows the muzzle, begins the
 * flight and the moving sound, and schedules the muzzle and barrel for removal.
 */
using UnityEngine;

public class golden_bullet_starter : MonoBehaviour
{
	public GameObject barrel_obj;
	public Transform start;
	public Transform end;
	public GameObject muzzle;
	bool reached = true;
	float speed = 20f;


	void OnEnable ()
	{
		gameObject.SendMessage ("play_fire_sound");
	}

	// Use this for initialization
	void Start ()
	{
		// Detached so the barrel and muzzle stay where they are while the bullet flies away.
		barrel_obj.transform.parent = null;
		muzzle.transform.parent = null;
		reached = true;

		reached_at_point ();
		
	} 
	
	// Update is called once per frame 
	void Update ()
	{
		if (reached == true) {
			return;
		}

		transform.position = Vector3.MoveTowards (transform.position, end.position, speed * Time.deltaTime);

		if (transform.position == end.position) {
			reached_at_point ();
		}

	}

	public void reached_at_point ()
	{

		reached = true;

		muzzle.SetActive (true);
		Destroy (muzzle.gameObject, 1);

		// SendMessage without options needs a receiver on this object.
		// golden_effect_controller.start_moving begins the flight.
		gameObject.SendMessage("start_moving");
		
		Destroy (barrel_obj.gameObject, 0.5f);

		gameObject.SendMessage("play_moving_sound");
	}
}
