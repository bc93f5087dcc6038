using UnityEngine;

public class dummy_graphics : MonoBehaviour
{
	public Texture2D cross_hair;
	float screen_width_mid;
	float screen_height_mid;
	
	
	// Use this for initialization
	void Start ()
	{
		screen_width_mid = Screen.width * 0.5f;
		screen_height_mid = Screen.height * 0.5f;
	} 
	
	void OnGUI ()
	{
		
		// Centres the crosshair on the current screen size every GUI pass. The 100x100 Fire button
		// sits in the top-left corner.
		GUI.DrawTexture (new Rect (Screen.width * 0.5f - cross_hair.width * 0.5f, Screen.height * 0.5f - cross_hair.height * 0.5f, cross_hair.width, cross_hair.height), cross_hair);
		if (GUI.Button (new Rect (0, 0, 100, 100), "Fire")) {
			fire_pressed ();
		}
	}
	public GameObject simple_bullet;
	public GameObject golden_bullet;

	public void fire_pressed ()
	{
		// No shot before permit_to_fire has run.
		if (!GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ().fire_permitted) {
			return;
		}
		// Every shot raises the alarm. The ray goes from the camera through the crosshair; a miss does nothing more.
		Gun.flag_alarmed = true;
		RaycastHit hit;
		if (!Physics.Raycast (Camera.main.ScreenPointToRay (new Vector3 (screen_width_mid, screen_height_mid, 0)), out hit)) {
			return;
		}
		GameObject hit_obj = hit.collider.gameObject;
		if ((hit_obj.tag == "enemy_soldier" || hit_obj.tag == "body" || hit_obj.tag == "chest") && bullet_manager.Instance.should_golden_bullet (hit_obj)) {
			// The last enemy hit gets the golden bullet, flown from the camera.
			GameObject bullet = Instantiate (golden_bullet, Camera.main.transform.position, Camera.main.transform.rotation);
			bullet.SendMessage ("set_final_target", hit.point);
			bullet.SendMessage ("set_final_gb", hit_obj);
			return;
		}
		Instantiate (simple_bullet, hit.point, Quaternion.identity);
		float damage = bullet_manager.Instance.bullet_damage_capacity;
		if (hit_obj.GetComponent<on_barrel_explode> () != null) {
			hit_obj.SendMessage ("explode_barrel");
		} else if (hit_obj.GetComponent<humvee_controller> () != null) {
			hit_obj.SendMessage ("damage", (int)damage);
		} else if (hit_obj.tag == "body" || hit_obj.tag == "chest") {
			// A body part passes the hit to the enemy above it.
			hit_obj.GetComponentInParent<enemy_damage> ().damage_is (damage);
		} else {
			hit_obj.SendMessage ("damage_is", damage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
