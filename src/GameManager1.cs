using UnityEngine;

/// <summary>
/// Sits on the main camera: holds the sound switch and plays the click sound through the camera's
/// AudioSource.
/// </summary>
public class GameManager1 : MonoBehaviour {

	public static bool isSoundMute = false;					//when true, the game plays no sound
	public AudioClip click_sound;							//the click sound

	//called by the game_starter, when the game has started
	public void play_click_sound () {

		//no sound when muted
		if (isSoundMute) {
			return;
		}

		GetComponent<AudioSource> ().PlayOneShot (click_sound);
	}
}
