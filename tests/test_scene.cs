/*
 * Before each test, puts the engine and every static game flag back to a start state, seeds
 * Random, and builds scenes through shared helpers. level builds a whole level that game_starter
 * brings up on Engine.start. kill, fire_at, named and logged are the steps and checks the tests
 * use to act on a scene and inspect it. message_probe records messages in the order it receives
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static example_level;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// What the tests share: a fresh engine and game state for each test, and a script that records the
// messages a scene object receives.
public class test_scene {

	/// <summary>
	/// xUnit makes a new instance per test, so this runs before each test and before a derived
	/// constructor.
	/// </summary>
	public test_scene () {
		Engine.reset ();
		// A fixed seed makes random picks repeat from run to run.
		Random.InitState (3);
		GameManager.level_no = 0;
		// Static fields outlive a test; without these resets one test's kills, flags or level
		// number would carry into the next.
		GameManager.soldier_killed = GameManager.humvee_destroyed = 0;
		GameManager.waves_completed = false;
		InGameGUI.agent_arrive_or_not = false;
		GameManager1.isSoundMute = false;
		golden_effect_controller.is_golden_bullet = false;
		Gun.flag_alarmed = false;
		ads_calling.ads_removed = false;
	}

	/// <summary>
	/// Looked up on each use, since every test builds a new scene.
	/// </summary>
	public static InGameGUI gui { get { return GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> (); } }

	// A level as game_starter builds it: the env prefab (placed at z 10) spawns three enemies at two
	// points, GameManager with InGameGUI, the humvee spawner, the main camera and the voice lines.
	public static array_start_pos level (bool simple, int humvees) {
		GameObject cam = make ("Main Camera", new Vector3 (0, 2, 0), "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		cam.AddComponent<GameManager1> ().click_sound = new AudioClip ("click", 0.1f);

		GameObject enemy = prefab ("Enemy", "enemy_soldier");
		enemy.AddComponent<enemy_damage> ();
		GameObject env = prefab ("Env", "env");
		array_start_pos start_pos = env.AddComponent<array_start_pos> ();
		// Three entries for the three enemies; enemy_pos has only two points.
		start_pos.level_elements = new int[] { 0, 0, 0 };
		start_pos.array_enemy_pos = points (env, new Vector3 (-5, 0, 30), new Vector3 (5, 0, 30));
		start_pos.is_simple_level = simple;

		game_starter starter = make ("game_starter", Vector3.zero).AddComponent<game_starter> ();
		starter.prefabs_enemy_objs = new GameObject[] { enemy };
		// Index 0 is empty, so only level 1 has an env and its position.
		starter.env_array = new GameObject[] { null, env };
		starter.env_array_pos = new Transform[] { null, make ("env_pos", new Vector3 (0, 0, 10)).transform };
		// The start menu is handed to game_starter; level_tests expects it gone once play starts.
		starter.start_objs = new GameObject[] { make ("start_menu", Vector3.zero) };

		GameObject ingamegui = make ("ingamegui", Vector3.zero, "ingamegui");
		ingamegui.AddComponent<GameManager> ();
		ingamegui.AddComponent<InGameGUI> ();

		enemy_spawner spawner = make ("enemy_spawner", Vector3.zero, "enemy_spawner").AddComponent<enemy_spawner> ();
		// humvees applies to level 1 only; level 0 has none.
		spawner.number_of_humvees = new int[] { 0, humvees };
		spawner.number_of_helis = new int[] { 0, 0 };
		spawner.humvee = prefab ("Humvee", "humvee");
		spawner.humvee.AddComponent<NavMeshAgent> ();
		spawner.humvee.AddComponent<humvee_controller> ();
		GameObject spawn_pos = make ("humvee_spawn_pos", Vector3.zero, "humvee_spawn_pos");
		spawn_pos.AddComponent<class_of_trans> ().trasn = points (spawn_pos, new Vector3 (30, 0, 60));
		GameObject end_pos = make ("humvee_end_pos", Vector3.zero, "humvee_end_pos");
		end_pos.AddComponent<class_of_trans> ().trasn = points (end_pos, new Vector3 (10, 0, 40), new Vector3 (-10, 0, 40));

		GameObject voice = make ("interactive_sound", Vector3.zero);
		voice.AddComponent<AudioSource> ();
		interactive_sound_player lines = voice.AddComponent<interactive_sound_player> ();
		// One clip per line, so the names tests expect in AudioSource.played are fixed.
		lines.kill_them_all = new AudioClip[] { new AudioClip ("kill them all", 1f) };
		lines.mission_accom = new AudioClip[] { new AudioClip ("mission accomplished", 1f) };
		lines.generic_mission_fail = new AudioClip[] { new AudioClip ("mission failed", 1f) };
		return start_pos;
	}

	/// <summary>
	/// One damage_is message of 100; callers rely on that killing the target.
	/// </summary>
	public static void kill (GameObject enemy) { enemy.SendMessage ("damage_is", 100f); }

	public static GameObject named (string name) {
		// Searches only untagged objects and returns null when none matches the name.
		return System.Array.Find (GameObject.FindGameObjectsWithTag ("Untagged"), g => g.name == name);
	}

	/// <summary>
	/// Substring match against any logged line.
	/// </summary>
	public static bool logged (string text) { return Debug.logged.Exists (l => l.Contains (text)); }

	// Aims the main camera at the point and clicks the Fire button.
	public static void fire_at (Vector3 point) {
		Camera.main.transform.LookAt (point);
		GUI.click (50, 50);
		// One frame after the click lets the shot be handled before the caller checks.
		Engine.frame ();
	}
}

/// <summary>
/// SendMessage reaches its private methods by name; each appends its message to got in the order
/// received.
/// </summary>
public class message_probe : MonoBehaviour {
	public List<string> got = new List<string> ();
	void start_firing () { got.Add ("start_firing"); }
	void custom_start () { got.Add ("custom_start"); }
	/// <summary>
	/// The music number is appended to the name.
	/// </summary>
	void change_music (int music) { got.Add ("change_music " + music); }
}
