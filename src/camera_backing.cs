using UnityEngine;

/// <summary>
/// On the golden bullet's kill camera: once the bullet has hit, the camera backs away from the hit
/// for a moment and then removes itself.
/// </summary>
public class camera_backing : MonoBehaviour {

	public float backing_speed = 5f;						//units per second
	public float backing_time = 1f;							//seconds before the camera is removed

	Vector3 backing_dir;									//away from the hit
	bool is_backing;

	//sent by the golden_effect_controller, with the bullet that has hit
	public void start_backing (GameObject bullet) {

		backing_dir = (transform.position - bullet.transform.position).normalized;
		is_backing = true;
		Destroy (gameObject, backing_time);
	}

	void Update () {

		if (is_backing) {
			transform.position = transform.position + backing_dir * backing_speed * Time.deltaTime;
		}
	}
}
