/*
 * Plays the golden bullet's fire, flight and impact clips through one AudioSource when
 * bullet_manager's sound flag is on. Start detaches the source's object from its parent so it can
 * keep playing after the bullet is gone. Each play method first fetches the AudioSource on this
 * object if the field is empty.
 */
using UnityEngine;

public class golden_bullet_sounds : MonoBehaviour
{

	public AudioClip bullet_fire_sound;
	public AudioClip bullet_moving_sound;
	public AudioClip bullet_hit_sound;
	public AudioSource audio_player;

	// Use this for initialization
	void Start ()
	{
		audio_player.gameObject.transform.parent = null;
	} 

	public void play_fire_sound ()
	{
		if (audio_player == null) {
			get_player ();
		} 
		if (bullet_manager.Instance.is_sound_on == true) {
			audio_player.PlayOneShot (bullet_fire_sound, 1f);
		}
	} 

	public void play_moving_sound ()
	{
		if (audio_player == null) {
			get_player ();
		} 
		if (bullet_manager.Instance.is_sound_on == true) {
			audio_player.PlayOneShot (bullet_moving_sound, 1f);
		}
	}

	public void play_hit_sound ()
	{
		if (audio_player == null) {
			get_player ();
		} 
		if (bullet_manager.Instance.is_sound_on == true) 
		{
			// Stops whatever the source is playing and turns looping off before the hit clip
			// plays.
			set_non_repeating();
			audio_player.PlayOneShot (bullet_hit_sound, 1f);
			// The source's object is removed half a second later, whether or not the hit clip has
			// finished.
			Destroy (audio_player.gameObject, 0.5f);
		}
	}

	public void set_non_repeating ()
	{
		if (audio_player == null) {
			audio_player = gameObject.GetComponent<AudioSource> ();
		} 
		if (audio_player.isPlaying) {
			audio_player.clip = null;
			audio_player.Stop ();
		}
		audio_player.loop = false;
	}

	public void set_repeating ()
	{
		if (audio_player == null) {
			get_player ();
		}

		audio_player.loop = true;

	}

	public void get_player ()
	{
		audio_player = gameObject.GetComponent<AudioSource> ();
	}

}
