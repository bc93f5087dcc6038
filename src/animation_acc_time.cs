using UnityEngine;

public class animation_acc_time : MonoBehaviour {

	Animation anim_com;
	public string animation_name;
	
	// Use this for initialization
	void Start ()
	{
		anim_com = GetComponent<Animation> ();
		// The named clip plays at 0.3 speed. A name not on the Animation makes the indexer return
		// null and throws.
		anim_com [animation_name].speed = 0.3f;
	} 
	
	// Update is called once per frame 
	void Update ()
	{
		
	}
}
