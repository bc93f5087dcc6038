using UnityEngine;

/// <summary>
/// The player's gun: the alarm is raised once the player fires.
/// </summary>
public class Gun : MonoBehaviour {

	public static bool flag_alarmed = false;				//true once the player has fired
}
