/*
 * Builds a level through test_scene.level and game_starter, then checks what start-up sets and
 * when a level ends and how. Start-up is checked before the first frame, while time is still
 * frozen, and again two frames later, when play has begun. The win tests kill every soldier
 * through start_and_kill_the_soldiers and then add the last condition each kind of level waits
 * for: the humvee destroyed in a simple level, the agent flag in a level that is not simple. The
 * theory sends two end messages in turn and checks that only the first one counts.
 */
using System;
using UnityEngine;
using Xunit;
using static example_level;

// The level start, and the level's outcome.
public class level_tests : test_scene {

	[Fact]
	public void level_start_builds_the_level_and_starts_play () {
		// A simple level with one humvee for level 1.
		level (true, 1);
		// Tagged tut_manager so it receives the start message the tutorial would get.
		message_probe tutorial = make ("tutorial", Vector3.zero, "tut_manager").AddComponent<message_probe> ();
		Engine.start ();
		// Before the first frame, time is frozen and the GUI mode is -1.
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (-1, gui.Mode);

		Engine.frames (2);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (0, gui.Mode);
		Assert.True (gui.fire_permitted);
		Assert.Equal (new[] { "custom_start" }, tutorial.got);
		// The opening voice line plays first, then GameManager1's click sound.
		Assert.Equal (new[] { "kill them all", "click" }, AudioSource.played);
		Assert.DoesNotContain (GameObject.FindGameObjectsWithTag ("Untagged"), g => g.name == "start_menu");
		Assert.Equal (new Vector3 (0, 0, 10), GameObject.FindGameObjectWithTag ("env").transform.position);
		// Three enemies on two spawn points: the points are used again in turn.
		Vector3[] at = Array.ConvertAll (GameObject.FindGameObjectsWithTag ("enemy_soldier"), e => e.transform.position);
		// The enemy points sit at z 30 under the env, and the env is placed at z 10, which gives z
		// 40.
		Assert.Equal (new[] { new Vector3 (-5, 0, 40), new Vector3 (5, 0, 40), new Vector3 (-5, 0, 40) }, at);

		Assert.False (GameManager.waves_completed);
		// The humvee appears once the waves are out, which the test expects within 200 frames.
		Assert.True (Engine.run_until (() => GameManager.waves_completed, 200));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("humvee"));
	}

	[Theory]
	[InlineData (0, false)]
	[InlineData (5, true)]
	public void a_level_number_of_zero_or_past_the_envs_builds_level_one (int level_no, bool said) {
		level (true, 0);
		// Set after level() and before start: 0 is below the first level, and 5 is past env_array,
		// whose only env is at index 1.
		GameManager.level_no = level_no;
		Engine.start ();
		Assert.Equal (1, GameManager.level_no);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("env"));
		// Only the number past the envs logs the warning; both numbers fall back to level 1.
		Assert.Equal (said, logged ("level number is greater than what we have made"));
	}

	/// <summary>
	/// With every soldier dead the mode is still 0, since each level also waits for one more
	/// condition.
	/// </summary>
	static void start_and_kill_the_soldiers () {
		Engine.start ();
		Engine.frames (2);
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("enemy_soldier")) kill (enemy);
		Engine.frames (30);
		Assert.Equal (0, gui.Mode);
	}

	[Fact]
	public void level_is_won_once_the_waves_are_out_no_soldier_is_left_and_the_humvee_is_destroyed () {
		level (true, 1);
		start_and_kill_the_soldiers ();

		// The waves are out but the humvee is still alive, so the level is not won yet.
		Engine.run_until (() => GameManager.waves_completed, 200);
		Engine.frames (30);
		Assert.Equal (0, gui.Mode);

		GameObject.FindGameObjectWithTag ("humvee").SendMessage ("explode");
		Engine.frames (30);
		Assert.Equal (1, gui.Mode);
		Assert.Contains ("mission accomplished", AudioSource.played);
		Assert.Contains ("Mission accomplished", GUI.drawn);
	}

	[Fact]
	public void without_the_agent_only_a_simple_level_is_won () {
		// Not a simple level and no humvees, so killing all soldiers leaves mode 0 until the agent
		// flag is set.
		level (false, 0);
		start_and_kill_the_soldiers ();

		InGameGUI.agent_arrive_or_not = true;
		Engine.frames (30);
		Assert.Equal (1, gui.Mode);
	}

	[Theory]
	[InlineData ("player_dead", "game_won_called", 2, "mission failed")]
	[InlineData ("game_lost_called", "game_won_called", 2, "mission failed")]
	[InlineData ("game_won_called", "player_dead", 1, "mission accomplished")]
	public void the_first_end_decides_the_result (string first, string later, int mode, string sound) {
		level (true, 1);
		Engine.start ();
		Engine.frames (2);
		gui.SendMessage (first);
		// One frame between the messages, so the first end is handled before the later one
		// arrives.
		Engine.frames (1);
		gui.SendMessage (later);
		Engine.frames (15);
		Assert.Equal (mode, gui.Mode);

		// Sending the later message a second time still changes neither the mode nor the sounds,
		// so exactly one end line plays.
		gui.SendMessage (later);
		Engine.frames (15);
		Assert.Equal (mode, gui.Mode);
		Assert.Equal (new[] { "kill them all", "click", sound }, AudioSource.played);
	}
}
