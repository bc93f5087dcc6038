/*
 * The central player for voice lines and effects. Awake tags the object "interactive_sound" so
 * other code can find it by tag and send it play requests, as golden_effect_controller does with
 * play_golden_shot. Most methods return early when GameManager1.isSoundMute is set, then play a
 * fixed clip or a random pick from an array through one AudioSource with PlayOneShot. Several
 * voice lines go through generic_player, which holds back at most one clip while another is
 * playing and plays it later.
 */
using UnityEngine;
using System.Collections;

public class interactive_sound_player : MonoBehaviour
{

	public AudioSource audio_player;

	public AudioClip[] mans_left;
	public AudioClip[] dont_waste_bullet;
	public AudioClip[] golden_bullet;
	public AudioClip head_shot;
	public AudioClip[] kill_them_all;
	public AudioClip looser;
	public AudioClip[] mission_accom;
	public AudioClip open_fire;
	public AudioClip random_military_sound;
	public AudioClip request_air_support;
	public AudioClip shoot_for_head;
	public AudioClip try_again;
	public AudioClip try_some_time;
	public AudioClip under_heavy_fire;
	public AudioClip you_are_notgood;
	public AudioClip you_not_forjob;
	public AudioClip[] you_are_spotted;
	public AudioClip[] generic_mission_fail;
	public AudioClip spotted_sound;

	public AudioClip[] wave_sounds;
	public AudioClip fire_sound;
	public AudioClip barrel_blast;


	/// <summary>
	/// Volume for most voice lines. Single effect clips play at full volume, 1.
	/// </summary>
	private float generic_vol = 0.3f;



	void Awake ()
	{
		gameObject.tag = "interactive_sound";
		audio_player = GetComponent<AudioSource> ();
	}

	// Use this for initialization
	void Start ()
	{

	}

	public void play_mans_left (int no)
	{
		if (GameManager1.isSoundMute) {
			return;
		}

		// An index at or past the end of the array, or an empty slot, prints a message instead of
		// playing.
		if (no < mans_left.Length && mans_left [no] != null) {
			audio_player.PlayOneShot (mans_left [no], generic_vol);
		} else {
			print ("check mans left array! there is a problem");
		}
	}

	public void play_looser ()
	{
		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (looser, 1f);
	}

	public void play_mission_accomplished ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		// Integer Random.Range leaves out the upper bound, so x is always a valid index as long as
		// the array has at least one clip.
		int x = Random.Range (0, mission_accom.Length);
		audio_player.PlayOneShot (mission_accom [x], generic_vol);
	}

	public void play_open_fire ()
	{
		generic_player (open_fire);
	}

	public void play_random_military_sound ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (random_military_sound, 1f);
	}

	public void play_request_air_support ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (request_air_support, 1f);
	}

	public void play_under_heavyfire ()
	{

		// you_not_forjob goes through generic_player. Then under_heavy_fire plays at once on the
		// same source, regardless of the queue.
		generic_player (you_not_forjob);

		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (under_heavy_fire, 1f);
	}

	public void play_spotted_sound ()
	{

		// spotted_sound goes through generic_player and is also played directly at full volume.
		generic_player (spotted_sound);

		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (spotted_sound, 1f);
	}

	public void play_generic_mission_fail ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		int x = Random.Range (0, generic_mission_fail.Length);
		audio_player.PlayOneShot (generic_mission_fail [x], generic_vol);
	}

	public void play_wave_sound ()
	{


		// The mute check happens only inside generic_player.
		int x = Random.Range (0, wave_sounds.Length);
		generic_player (wave_sounds [x]);
	}


	/// <summary>
	/// Queue state for generic_player, which holds at most one pending clip.
	/// </summary>
	bool is_queued = false;
	AudioClip queued_clip;
	AudioClip current_clip;


	public void generic_player (AudioClip sound_name)
	{

		if (GameManager1.isSoundMute) {
			return;
		}
		// A clip is queued only when a tracked clip exists, the source is playing and nothing is
		// waiting yet. The wait is the whole length of the current clip, counted from this
		// request. For example, with a 3 s clip A playing, B waits 3 s. A clip C arriving during
		// that wait plays at once.
		if (current_clip != null && audio_player.isPlaying == true && is_queued == false) {
			is_queued = true;

			queued_clip = sound_name;

			
			StartCoroutine (play_queued (current_clip.length));
		} else {
			current_clip = sound_name;
			audio_player.PlayOneShot (sound_name, generic_vol);
		}
	}

	IEnumerator play_queued (float time_to_wait)
	{

		// WaitForSeconds counts scaled time, so slow motion lengthens the wait. Mute is not
		// checked again after the wait.
		yield return new WaitForSeconds (time_to_wait);
		is_queued = false;
		current_clip = queued_clip;

		audio_player.PlayOneShot (queued_clip, generic_vol);
	}

	public void play_youare_notforjob ()
	{
		generic_player (you_not_forjob);
	}

	public void play_you_spotted ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		int x = Random.Range (0, you_are_spotted.Length);
		audio_player.PlayOneShot (you_are_spotted [x], generic_vol);
	}

	public void play_youare_notgood ()
	{
		generic_player (you_are_notgood);
	}

	public void play_dont_waste_bulet ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		int x = Random.Range (0, dont_waste_bullet.Length);
		audio_player.PlayOneShot (dont_waste_bullet [x], generic_vol);
	}

	public void play_golden_shot ()
	{

		// The method returns without queueing when the source is already playing anything.
		if (GameManager1.isSoundMute || audio_player.isPlaying) {
			return;
		}	

		int x = Random.Range (0, golden_bullet.Length);
		audio_player.PlayOneShot (golden_bullet [x], generic_vol);

	}

	public void play_head_shot ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (head_shot, 1f);
	}

	/// <summary>
	/// Behaves the same as play_kill_them_all.
	/// </summary>
	public void play_kill_em_all ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		int x = Random.Range (0, kill_them_all.Length);
		audio_player.PlayOneShot (kill_them_all [x], generic_vol);
	}

	public void play_kill_them_all ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		int x = Random.Range (0, kill_them_all.Length);
		audio_player.PlayOneShot (kill_them_all [x], generic_vol);
	}

	public void play_shoot_for_head ()
	{
		generic_player (shoot_for_head);
	}

	public void play_try_again ()
	{
		generic_player (try_again);

	}

	public void try_some_othertime ()
	{
		generic_player (try_some_time);

	}

	public void barrel_shot_sound ()
	{

		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (barrel_blast, 1f);
	}

	public void play_fire_sound ()
	{
		if (GameManager1.isSoundMute) {
			return;
		}

		audio_player.PlayOneShot (fire_sound, 1f);
	}
}
