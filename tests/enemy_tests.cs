/*
 * Tests the humvee, the exploding barrel and enemy health. The humvee helper builds spawn and end
 * points, a humvee prefab whose gun records the messages it gets, and a spawner for one humvee. It
 * runs until GameManager reports the waves completed, then returns the spawned humvee, found by
 * its tag. Each test drives damage through SendMessage and reads the outcome from tags,
 * GameManager counters and the recorded messages.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static example_level;

// The humvee, the barrel and the enemies' health.
public class enemy_tests : test_scene {

	// The spawner sends one humvee, which has two end points to pick from by its spawn id.
	static GameObject humvee () {
		GameObject spawn_pos = make ("humvee_spawn_pos", Vector3.zero, "humvee_spawn_pos");
		spawn_pos.AddComponent<class_of_trans> ().trasn = points (spawn_pos, new Vector3 (30, 0, 60));
		GameObject end_pos = make ("humvee_end_pos", Vector3.zero, "humvee_end_pos");
		end_pos.AddComponent<class_of_trans> ().trasn = points (end_pos, new Vector3 (10, 0, 40), new Vector3 (50, 0, 40));
		// A prefab stays out of the scene, so the only object tagged "humvee" that can be found is
		// the one the spawner creates.
		GameObject car = prefab ("Humvee", "humvee");
		car.AddComponent<NavMeshAgent> ();
		humvee_controller controller = car.AddComponent<humvee_controller> ();
		controller.weapon = make ("Gun", Vector3.zero, "Untagged", car);
		controller.weapon.AddComponent<message_probe> ();
		controller.destroyed_car = prefab ("Wreck", "wreck");
		controller.air_strike_explosion = prefab ("Explosion", "explosion");
		enemy_spawner spawner = make ("enemy_spawner", Vector3.zero, "enemy_spawner").AddComponent<enemy_spawner> ();
		spawner.number_of_humvees = new int[] { 1 };
		spawner.number_of_helis = new int[] { 0 };
		spawner.humvee = car;
		Engine.start ();
		// At most 100 frames are allowed for the spawner to finish its single wave.
		Engine.run_until (() => GameManager.waves_completed, 100);
		return GameObject.FindGameObjectWithTag ("humvee");
	}

	[Fact]
	public void humvee_drives_to_its_end_point_stops_inside_its_distance_and_fires () {
		GameObject car = humvee ();
		message_probe weapon = car.GetComponentInChildren<message_probe> ();
		// At most 300 frames for the humvee to tell its gun to fire. The recorded list must hold
		// exactly that one message.
		Assert.True (Engine.run_until (() => weapon.got.Count > 0, 300));
		Assert.Equal (new[] { "start_firing" }, weapon.got);
		Vector3 at = car.transform.position;
		// Spawn id 0 picks the first end point; the stopping distance is 5 to 14.
		Assert.InRange (Vector3.Distance (at, new Vector3 (10, 0, 40)), 3f, 14f);
		// Thirty more frames with no change in position show that the humvee stays stopped once it
		// fires.
		Engine.frames (30);
		Assert.Equal (at, car.transform.position);
	}

	[Fact]
	public void humvee_hit_past_its_health_is_destroyed_and_counted_once () {
		GameObject car = humvee ();
		// A single hit of 100 does not destroy the humvee. Two more hits and an explode after that
		// must still leave one wreck and a destroyed count of 1.
		car.SendMessage ("damage", 100);
		Engine.frame ();
		Assert.NotNull (GameObject.FindGameObjectWithTag ("humvee"));

		car.SendMessage ("damage", 100);
		car.SendMessage ("damage", 100);
		car.SendMessage ("explode");
		destroyed_once (1);
	}

	// Gone, counted once, and its wreck left with the given number of explosions.
	static void destroyed_once (int explosions) {
		// One frame lets the engine carry out the pending destroys before the tags and counters
		// are read.
		Engine.frame ();
		Assert.Null (GameObject.FindGameObjectWithTag ("humvee"));
		Assert.Equal (1, GameManager.humvee_destroyed);
		Assert.Single (GameObject.FindGameObjectsWithTag ("wreck"));
		Assert.Equal (explosions, GameObject.FindGameObjectsWithTag ("explosion").Length);
	}

	[Fact]
	public void exploded_humvee_leaves_its_wreck () {
		GameObject car = humvee ();
		car.SendMessage ("explode");
		// An explode with no damage first must leave the wreck and no explosion object.
		destroyed_once (0);
	}

	[Fact]
	public void barrel_kills_under_6_units_hurts_under_15_and_sets_every_soldier_firing () {
		GameObject barrel = make ("Barrel", new Vector3 (0, 0, 20));
		barrel.AddComponent<on_barrel_explode> ().destroy_prefab = prefab ("Blast", "blast");
		// With the barrel at (0,0,20), the soldiers stand on both sides of the 6 and 15
		// thresholds. At 5.9 the expected result is dead. At 6 and 14.9 it is half health, 50. At
		// 15 it is untouched at 100.
		float[] away = { 5.9f, 6f, 14.9f, 15f };
		enemy_damage[] soldiers = Array.ConvertAll (away, x => {
			GameObject soldier = make ("Soldier", new Vector3 (x, 0, 20), "enemy_soldier");
			soldier.AddComponent<message_probe> ();
			return soldier.AddComponent<enemy_damage> ();
		});
		GameObject voice = make ("interactive_sound", Vector3.zero);
		voice.AddComponent<AudioSource> ();
		voice.AddComponent<interactive_sound_player> ().barrel_blast = new AudioClip ("barrel blast", 1f);
		message_probe music = make ("Music", Vector3.zero, "ingame_music").AddComponent<message_probe> ();
		Engine.start ();

		barrel.SendMessage ("explode_barrel");
		Assert.Single (GameObject.FindGameObjectsWithTag ("blast"));
		// The blast object appears at once. The soldiers' results, the sound and the music change
		// are checked after two frames.
		Engine.frames (2);
		Assert.Equal (new[] { true, false, false, false }, Array.ConvertAll (soldiers, s => s.is_dead));
		Assert.Equal (new[] { 100f, 50f, 50f, 100f }, Array.ConvertAll (soldiers, s => s.total_health));
		Assert.All (soldiers, s => Assert.Equal (new[] { "start_firing" }, s.GetComponent<message_probe> ().got));
		Assert.Equal (new[] { "barrel blast" }, AudioSource.played);
		Assert.Equal (new[] { "change_music 2" }, music.got);
		// The barrel object has been destroyed by then, so it compares equal to null.
		Assert.True (barrel == null);
	}

	[Fact]
	public void a_soldier_dies_once_counted_once_and_untagged () {
		GameObject soldier = make ("Soldier", Vector3.zero, "enemy_soldier");
		enemy_damage health = soldier.AddComponent<enemy_damage> ();
		Engine.start ();
		// 60 then 60 more damage goes past 100, so by the second hit the soldier is dead. The
		// barrel death after that must not raise the kill count past 1, and the soldier no longer
		// carries the enemy_soldier tag.
		soldier.SendMessage ("damage_is", 60f);
		Assert.False (health.is_dead);
		soldier.SendMessage ("damage_is", 60f);
		soldier.SendMessage ("die_with_barrel_explosion");
		Assert.True (health.is_dead);
		Assert.Equal (1, GameManager.soldier_killed);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("enemy_soldier"));
	}

	[Fact]
	public void enemy_damage_manager_destroys_its_object_at_zero_health () {
		GameObject target = make ("Target", Vector3.zero);
		target.AddComponent<enemy_damage_manager> ();
		Engine.start ();
		// 60 damage leaves the object in place after a frame. 40 more makes 100 in all, and after
		// the next frame the object is gone.
		target.SendMessage ("damage_is", 60f);
		Engine.frame ();
		Assert.True (target != null);
		target.SendMessage ("damage_is", 40f);
		Engine.frame ();
		Assert.True (target == null);
	}
}
