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
		
	}
}
