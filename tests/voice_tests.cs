/*
 * Builds a voice object whose clips have known names and lengths and starts the engine. The tests
 * read AudioSource.played to check random picks among clips, silence while muted, a second line
 * waiting until the playing one ends, the golden shot being dropped while a line plays, and a
 * warning for a missing entry.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static example_level;

// The voice lines.
public class voice_tests : test_scene {

	interactive_sound_player lines;

	public voice_tests () {
		GameObject voice = make ("Voice", Vector3.zero);
		voice.AddComponent<AudioSource> ();
		lines = voice.AddComponent<interactive_sound_player> ();
		lines.mission_accom = new[] { new AudioClip ("accomplished", 1f), new AudioClip ("well done", 1f) };
		lines.golden_bullet = new[] { new AudioClip ("golden", 1f) };
		lines.mans_left = new[] { new AudioClip ("one left", 1f) };
		// Two seconds long, so the lines queued behind it have to wait.
		lines.open_fire = new AudioClip ("open fire", 2f);
		lines.try_again = new AudioClip ("try again", 1f);
		lines.shoot_for_head = new AudioClip ("shoot for head", 1f);
		Engine.start ();
	}

	[Fact]
	public void lines_play_random_picks_and_are_silent_when_muted () {
		for (int i = 0; i < 10; i++) lines.play_mission_accomplished ();
		// With the fixed seed, ten calls play both clips; Distinct and OrderBy compare only which
		// clips played.
		Assert.Equal (new[] { "accomplished", "well done" }, AudioSource.played.Distinct ().OrderBy (c => c));
		// The component gives its object this tag itself.
		Assert.Equal ("interactive_sound", lines.tag);

		AudioSource.played.Clear ();
		GameManager1.isSoundMute = true;
		lines.play_mission_accomplished ();
		lines.play_open_fire ();
		lines.play_golden_shot ();
		// Index 0 exists, so only the mute keeps it silent.
		lines.play_mans_left (0);
		Assert.Empty (AudioSource.played);
	}

	[Fact]
	public void a_line_waits_for_the_playing_one_and_a_third_plays_at_once () {
		lines.play_open_fire ();
		lines.play_try_again ();
		lines.play_shoot_for_head ();
		Engine.frames (55);
		// The third line plays at once, while try again waits for open fire to end, which the test
		// expects between frames 55 and 65.
		Assert.Equal (new[] { "open fire", "shoot for head" }, AudioSource.played);
		Engine.frames (10);
		Assert.Equal (new[] { "open fire", "shoot for head", "try again" }, AudioSource.played);
	}

	[Fact]
	public void golden_shot_is_skipped_while_a_line_plays () {
		lines.play_open_fire ();
		lines.play_golden_shot ();
		Assert.Equal (new[] { "open fire" }, AudioSource.played);
		Engine.frames (65);
		lines.play_golden_shot ();
		Assert.Equal ("golden", AudioSource.played.Last ());
	}

	[Fact]
	public void a_mans_left_line_that_is_missing_only_warns () {
		// Index 5 is past the one-entry array: nothing plays, and a warning is logged.
		lines.play_mans_left (5);
		Assert.Empty (AudioSource.played);
		Assert.True (logged ("check mans left array"));
	}
}
