/*
 * Sets up an escape mission before each test, kills the three spawned soldiers in steps, and keeps
 * the one enemy_soldier left afterwards, the gentle man, with the Animator under his body. Each
 * fact then plays Animator states by hand to stand in for animations ending, raises the alarm, or
 * kills him, and reads gui.Mode for the outcome: 2 goes with a failed mission and 1 with a won
 * one, as level_tests shows.
 */
using UnityEngine;
using Xunit;
using static example_level;

// The escape mission's gentle man, the agent.
public class escape_tests : test_scene {

	/// <summary>
	/// The Animator under the gentle man's body; its talk bool and position show where his walk is.
	/// </summary>
	Animator anim;
	GameObject man;

	// An escape mission of three soldiers; after two kills the gentle man walks two of three points.
	public escape_tests () {
		array_start_pos env = level (false, 0);
		env.is_escape_mission = true;
		env.gentle_man_start_pos = points (env.gameObject, new Vector3 (0, 0, 10));
		// The gentle man is a prefab tagged enemy_soldier, so he counts as an enemy and is the
		// single tagged object left once the soldiers die.
		env.gentle_man = prefab ("Gentle man", "enemy_soldier");
		env.gentle_man.AddComponent<enemy_damage> ();
		GameObject body = make ("Body", Vector3.zero, "body", env.gentle_man);
		body.AddComponent<Animator> ();
		body.AddComponent<identity_shower> ().target_is_high = true;
		body.AddComponent<gentle_man_walk_run> ().is_escape_mission = true;
		GameObject way = make ("gentle_man_pos", Vector3.zero, "gentle_man_pos");
		way.AddComponent<class_of_trans> ().trasn = points (way, new Vector3 (0, 0, 22), new Vector3 (0, 0, 26), new Vector3 (0, 0, 30));
		Engine.start ();
		Engine.frames (2);
		// Taken two frames after start, before the gentle man exists, so the array holds only the
		// three spawned soldiers.
		GameObject[] soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		kill (soldiers [0]);
		Engine.frames (10);
		// One kill is not enough to bring the agent.
		Assert.False (InGameGUI.agent_arrive_or_not);
		kill (soldiers [1]);
		Engine.frame ();
		// The third kill comes after the second kill has called the gentle man, so the test at 43
		// can check that it does not bring a second one.
		kill (soldiers [2]);
		Engine.frames (10);
		man = GameObject.FindGameObjectWithTag ("enemy_soldier");
		anim = man.GetComponentInChildren<Animator> ();
	}

	[Fact]
	public void gentle_man_comes_once_after_two_kills_talks_and_escapes () {
		// Raised to 3 so his walk reaches the last point at z 30, which is checked at 58.
		man.GetComponentInChildren<gentle_man_walk_run> ().points_to_go = 3;
		Assert.True (InGameGUI.agent_arrive_or_not);
		Assert.Single (GameObject.FindGameObjectsWithTag ("enemy_soldier"));
		Assert.True (Engine.run_until (() => anim.GetBool ("talk"), 200));
		Vector3 at = anim.transform.position;
		// His first stop is the first way point, within 0.2 units.
		Assert.InRange (Vector3.Distance (new Vector3 (0, 0, 22), at), 0f, 0.2f);
		Engine.frames (60);
		Assert.Equal (at, anim.transform.position);

		// He talks at each point before the last one.
		anim.Play ("last_talk");
		Assert.True (Engine.run_until (() => !anim.GetBool ("talk"), 60));
		anim.Play ("walk");
		Assert.True (Engine.run_until (() => anim.GetBool ("talk"), 200));
		Assert.InRange (Vector3.Distance (new Vector3 (0, 0, 26), anim.transform.position), 0f, 0.2f);
		anim.Play ("last_talk");
		// After talking at the second point he goes on to the last, and his escape ends the level
		// in mode 2.
		Assert.True (Engine.run_until (() => gui.Mode == 2, 300));
		Assert.InRange (Vector3.Distance (new Vector3 (0, 0, 30), anim.transform.position), 0f, 0.2f);
	}

	[Fact]
	public void alarmed_gentle_man_runs_to_the_last_point_without_talking () {
		// With the alarm raised he runs to the last point; the talk bool is checked only once,
		// after the level has ended.
		Gun.flag_alarmed = true;
		Assert.True (Engine.run_until (() => gui.Mode == 2, 300));
		Assert.False (anim.GetBool ("talk"));
	}

	[Fact]
	public void dead_gentle_man_stops_and_the_level_is_won () {
		// After the kill he stays where he fell for 60 frames and the level is won.
		kill (man);
		Vector3 at = anim.transform.position;
		Engine.frames (60);
		Assert.Equal (at, anim.transform.position);
		Assert.Equal (1, gui.Mode);
	}
}
