using UnityEngine;

/// <summary>
/// On each firing point: what kind of cover it is. A pillar also has the spots a soldier runs on to.
/// </summary>
public class target_properties : MonoBehaviour {

	public bool is_blocker;									//the soldier crouches behind it
	public bool is_pillar;									//the soldier runs on to one of the pillar's spots
	public Transform[] pillar_run_pos;						//the pillar's spots

	//called by the soldier, once it stands at the pillar
	public Transform get_pillar_new_destination () {
		return pillar_run_pos [Random.Range (0, pillar_run_pos.Length)];
	}
}
