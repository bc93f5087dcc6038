using UnityEngine;
using System.Collections;

/// <summary>
/// Beside GameManager on the ingamegui object: holds the play mode, lets the player fire once play has
/// started, and shows whether the mission was accomplished or failed once the level ends.
/// </summary>
public class InGameGUI : MonoBehaviour {

	[HideInInspector]
	public int Mode = -1;									//-1 before the start, 0 in play, 1 won, 2 lost

	public static bool agent_arrive_or_not;					//true once the agent (the gentle man) has been spawned

	[HideInInspector]
	public bool fire_permitted;								//the player can fire only after permit_to_fire has run

	void Awake () {

		//a new level starts without the agent
		agent_arrive_or_not = false;
	}

	//started by the game_starter, when play starts
	public IEnumerator permit_to_fire () {

		//firing is allowed from the next frame on
		yield return null;
		fire_permitted = true;
	}

	//sent by the GameManager, when the level has ended
	public void game_is_ended (bool won) {
		Mode = won ? 1 : 2;
	}

	void OnGUI () {

		//the result, once the level has ended
		if (Mode > 0) {
			GUI.Label (new Rect (Screen.width * 0.5f - 100, Screen.height * 0.5f - 25, 200, 50), Mode == 1 ? "Mission accomplished" : "Mission failed");
		}
	}
}
