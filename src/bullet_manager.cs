/*
 * A singleton that holds the shared bullet damage, the sound flag and the enemy tag. It also
 * decides when a shot gets the golden bullet.
 */
using UnityEngine;

public class bullet_manager : Singleton<bullet_manager>
{
	[HideInInspector]
	public float bullet_damage_capacity = 100f;
	[HideInInspector]
	public bool is_sound_on = true;
	string enemy_tag = "enemy_soldier";
	
	public static bullet_manager Instance {
		get{ return mInstance; }
		set{ mInstance = value; }
	}

	// Use this for initialization
	void Start ()
	{

	}

	/// <summary>
	/// Returns true only when exactly one object carries the enemy tag. On level 3 that hit
	/// object's root must also be named "Security_officer_Male_for_first(Clone)".
	/// </summary>
	public bool should_golden_bullet (GameObject obj)
	{
		if (GameObject.FindGameObjectWithTag (enemy_tag) != null) {
			if (GameObject.FindGameObjectsWithTag (enemy_tag).Length == 1) {
				if (GameManager.level_no == 3 && obj.transform.root.name == "Security_officer_Male_for_first(Clone)") {
					return true;
				} else if (GameManager.level_no != 3) {
					return true;
				} else {
					return false;
				}
			} else {
				return false;
			}
		} else {
			return false;
		} 
	}

	public void set_enemy_tag (string tag_string)
	{
		// An empty tag is ignored, so the previous tag stays in use.
		if (tag_string == string.Empty) {
			return;
		}
		enemy_tag = tag_string;
	}

	public void set_bullet_damage_capacity (float new_capacity)
	{
		bullet_damage_capacity = new_capacity;
	}
}
