/*
 * Checks a soldier's patrol and cover by driving its Animator states by hand and watching its
 * bools, its position and its NavMeshAgent speed. The constructor places the soldier at (0, 0,
 * 20), halfway between wandering points three units to either side, and start adds two cover
 * points, (0, 0, 14) and (12, 0, 14), as blockers or pillars. Each pillar also gets a run spot
 * four units nearer in z. start_firing switches the soldier from wandering to cover;
 * fire_fifteen_rounds then plays the firing cycle, after which the soldier should slow and run to
 * the other cover point. The last three facts check a full cover list, death and the golden shot
 * stop.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Threading.Tasks;
using Xunit;
using static example_level;

// The soldier's patrol and cover. The Animator's Play stands in for the controller's states.
public class soldier_tests : test_scene {

	GameObject soldier;
	NavMeshAgent agent;
	Animator anim;

	// A soldier between two wandering points, with two cover points of one kind.
	public soldier_tests () {
		// The player, tagged Player, at the camera height the other tests use.
		make ("Player", new Vector3 (0, 2, 0), "Player");
		GameObject wand = make ("dest_wand", Vector3.zero, "dest_wand");
		wand.AddComponent<position_distributor> ().wand_pos = points (wand, new Vector3 (-3, 0, 20), new Vector3 (3, 0, 20));
		soldier = make ("Soldier", new Vector3 (0, 0, 20), "enemy_soldier");
		agent = soldier.AddComponent<NavMeshAgent> ();
		// Speed 8 is what fire_fifteen_rounds expects during firing; afterwards it drops to 4.
		agent.speed = 8f;
		anim = soldier.AddComponent<Animator> ();
		soldier.AddComponent<enemy_damage> ();
		soldier.AddComponent<enemy_movement1> ();
	}

	void start (bool pillar) {
		GameObject cover = make ("dest_pos", Vector3.zero, "dest_pos");
		Transform[] at = points (cover, new Vector3 (0, 0, 14), new Vector3 (12, 0, 14));
		cover.AddComponent<dest_positions> ().dest_pos = at;
		foreach (Transform point in at) {
			target_properties kind = point.gameObject.AddComponent<target_properties> ();
			kind.is_blocker = !pillar;
			kind.is_pillar = pillar;
			// One run spot per point, 4 units nearer in z: (0, 0, 10) and (12, 0, 10).
			kind.pillar_run_pos = points (point.gameObject, point.position + new Vector3 (0, 0, -4));
		}
		Engine.start ();
		// Two frames let every script's start run before a test drives it.
		Engine.frames (2);
	}

	// Fifteen firing rounds, each counted once however long the soldier stands between them.
	void fire_fifteen_rounds (int frames_between) {
		for (int round = 0; round < 15; round++) {
			Assert.Equal (8f, agent.speed);
			// Five frames in the firing state and then the stand state stand in for one fired
			// round.
			anim.Play ("firing_stand_tag");
			Engine.frames (5);
			anim.Play ("stand");
			Engine.frames (frames_between);
		}
	}

	[Fact]
	public void soldier_wanders_between_free_points_and_alternates_its_looks () {
		start (false);
		Assert.True (Engine.run_until (() => anim.GetBool ("look_here_there"), 100));
		Vector3 first = soldier.transform.position;
		anim.Play ("look_here_there_tag");
		Engine.frames (6);
		anim.Play ("walk");

		// The point it holds is freed only after a new one is taken, so it goes to the other one.
		Assert.True (Engine.run_until (() => anim.GetBool ("idle_look"), 100));
		Assert.False (anim.GetBool ("look_here_there"));
		// The wandering points are 6 apart, so a distance between 4 and 6 means it reached the
		// other point.
		Assert.InRange (Vector3.Distance (first, soldier.transform.position), 4f, 6f);
		anim.Play ("idle_look_tag");
		Engine.frames (6);
		anim.Play ("walk");

		Assert.True (Engine.run_until (() => anim.GetBool ("look_here_there"), 100));
		// Back within 2 units of the first point, so it alternates between the two.
		Assert.InRange (Vector3.Distance (first, soldier.transform.position), 0f, 2f);
	}

	[Fact]
	public void at_a_blocker_the_soldier_crouches_fires_fifteen_rounds_and_takes_a_new_point () {
		start (false);
		soldier.SendMessage ("start_firing");
		// start_firing sets scared_run at once, before any movement.
		Assert.True (anim.GetBool ("scared_run"));
		Assert.True (Engine.run_until (() => anim.GetBool ("crouch"), 100));
		Assert.True (anim.GetBool ("one_frame"));
		Vector3 cover = soldier.transform.position;
		fire_fifteen_rounds (1);
		Assert.Equal (4f, agent.speed);
		Assert.True (anim.GetBool ("after_fire_simple_run"));
		Engine.frames (120);
		// The other cover point is 12 units away along x, hence 10 to 12.
		Assert.InRange (Vector3.Distance (cover, soldier.transform.position), 10f, 12f);
	}

	[Fact]
	public void at_a_pillar_the_soldier_runs_to_its_spot_fires_and_moves_on () {
		start (true);
		soldier.SendMessage ("start_firing");
		Assert.True (Engine.run_until (() => anim.GetBool ("idle_pillar"), 100));
		Vector3 pillar = soldier.transform.position;
		anim.Play ("idle_for_pillar");
		// Playing idle_for_pillar stands in for the idle ending, which should start the run to the
		// spot.
		Assert.True (Engine.run_until (() => anim.GetBool ("after_pillar_run"), 10));
		Assert.True (Engine.run_until (() => anim.GetBool ("start_fire_for_pillar"), 100));
		// The run spot is 4 units from the pillar, hence 2 to 4.
		Assert.InRange (Vector3.Distance (pillar, soldier.transform.position), 2f, 4f);

		fire_fifteen_rounds (3);
		Assert.Equal (4f, agent.speed);
		Assert.False (anim.GetBool ("start_fire_for_pillar"));
		Assert.True (anim.GetBool ("after_fire_simple_run"));

		// The next pillar has its own spot to run to.
		Assert.True (Engine.run_until (() => anim.GetBool ("idle_pillar"), 200));
		anim.Play ("idle_for_pillar");
		Assert.True (Engine.run_until (() => anim.GetBool ("after_pillar_run"), 10));
	}

	[Fact]
	public async Task a_soldier_asking_again_while_every_cover_point_is_held_keeps_its_own () {
		start (false);
		dest_positions cover = GameObject.FindGameObjectWithTag ("dest_pos").GetComponent<dest_positions> ();
		enemy_movement1 movement = soldier.GetComponent<enemy_movement1> ();
		cover.get_random_position_for_firing (movement, -1);
		// Two calls with -1 take both cover points.
		cover.get_random_position_for_firing (movement, -1);
		Task ask = Task.Run (() => cover.get_random_position_for_firing (movement, 0));
		// WhenAny returns whichever task ends first; if the one-second delay wins, the third call
		// is still waiting for a free point and the test fails.
		Assert.Same (ask, await Task.WhenAny (ask, Task.Delay (1000)));
	}

	[Fact]
	public void a_soldier_wandering_at_the_world_origin_waits_for_firing_mode () {
		start (false);
		agent.speed = 0f;
		// Zero speed at the origin; over 10 frames nothing may log an error or start the crouch.
		soldier.transform.position = Vector3.zero;
		Engine.frames (10);
		Assert.False (logged ("Error"));
		Assert.False (anim.GetBool ("crouch"));
	}

	[Fact]
	public void a_dead_soldier_stops_and_its_agent_goes () {
		start (false);
		kill (soldier);
		Engine.frames (2);
		// Two frames after death the agent component is gone and movement is disabled.
		Assert.Null (soldier.GetComponent<NavMeshAgent> ());
		Assert.False (soldier.GetComponent<enemy_movement1> ().enabled);
		Vector3 at = soldier.transform.position;
		Engine.frames (30);
		Assert.Equal (at, soldier.transform.position);
	}

	[Fact]
	public void the_golden_shot_halts_the_soldier () {
		start (false);
		soldier.SendMessage ("golden_shot_stop_navmesh_agent");
		Vector3 at = soldier.transform.position;
		Engine.frames (30);
		Assert.Equal (at, soldier.transform.position);
	}
}
