using System;
using UnityEngine;
using UnityEngine.AI;

// Does the engine's part for one level, and no more. It builds the level's scene in code,
// as a Unity scene would hold it, starts it, and plays it as a player would: it aims the camera and
// clicks Fire, printing what the game logs, plays and shows, until the level ends.
public static class example_level {

	/// <summary>
	/// Set by build_level and turned by fire_at; until build_level has run it is null.
	/// </summary>
	static GameObject cam;
	/// <summary>
	/// How many entries of AudioSource.played have been printed, so each sound is printed once.
	/// </summary>
	static int audio_seen;
	/// <summary>
	/// Starts empty, so an empty first screen is not printed.
	/// </summary>
	static string screen_seen = "";

	static void Main () {
		// Comes before building, because reset clears the engine's object list, clock and logs.
		Engine.reset ();
		// A fixed seed makes every Random.Range pick, and so the printed run, the same each time.
		UnityEngine.Random.InitState (7);
		GameObject barrel = build_level ();
		// Runs Awake and OnEnable on the root objects and their children; Start runs only inside
		// the first frame below.
		Engine.start ();
		frame ();
		// Read after the first frame, so it shows what the scripts set in Awake, Start or that
		// frame's Update.
		Console.WriteLine ("The sky is " + RenderSettings.skybox + ", fog density " + RenderSettings.fogDensity + ".");

		// Once firing is allowed, the barrel beside the soldiers first.
		wait (0.2f);
		// Half a unit up, the centre of the barrel's SphereCollider set in build_level.
		fire_at ("the barrel", barrel.transform.position + new Vector3 (0, 0.5f, 0));

		// Then the humvee, once it has driven in and stopped.
		wait (7f);
		// Stops after five shots or as soon as no object carries the humvee tag, which is searched
		// again before each shot.
		for (int shot = 0; shot < 5 && GameObject.FindGameObjectWithTag ("humvee") != null; shot++) {
			// One unit up, the centre of the humvee's BoxCollider.
			fire_at ("the humvee", GameObject.FindGameObjectWithTag ("humvee").transform.position + new Vector3 (0, 1, 0));
			wait (0.5f);
		}

		// Then the soldiers left, at their cover; the last one gets the golden bullet.
		for (int shot = 0; shot < 10 && GameObject.FindGameObjectWithTag ("enemy_soldier") != null; shot++) {
			// 1.2 up is the chest child that carries the soldier's BoxCollider. enemy_damage
			// untags a dead soldier, so the next search finds one still alive.
			fire_at ("a soldier", GameObject.FindGameObjectWithTag ("enemy_soldier").transform.position + new Vector3 (0, 1.2f, 0));
			wait (2f);
		}

		InGameGUI gui = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		// Up to 300 frames, ten seconds at the 1/30 step, for Mode to move past 0 (1 won, 2 lost).
		for (int i = 0; i < 300 && gui.Mode <= 0; i++) frame ();
		Console.WriteLine (gui.Mode == 1 ? "The level is won." : gui.Mode == 2 ? "The level is lost." : "The level has not ended.");
	}

	static void frame () {
		Engine.frame ();
		// Prints only the clips added since the last frame.
		for (; audio_seen < AudioSource.played.Count; audio_seen++) Console.WriteLine ("  plays: " + AudioSource.played [audio_seen]);
		string screen = string.Join (" ", GUI.drawn);
		// Engine.frame clears GUI.drawn and OnGUI fills it again each frame, so this prints only
		// when the text changes.
		if (screen != screen_seen) Console.WriteLine ("  screen: " + screen);
		screen_seen = screen;
	}

	static void wait (float seconds) {
		// Counts unscaled frame steps, so with timeScale below 1 less game time passes. Two
		// seconds at 1/30 is about 60 frames, and float sums can add one.
		for (float t = 0; t < seconds; t += Engine.frame_step) frame ();
		Console.WriteLine ("  soldiers killed: " + GameManager.soldier_killed + ", humvees destroyed: " + GameManager.humvee_destroyed);
	}

	// Aims the camera at the point and clicks the Fire button.
	static void fire_at (string what, Vector3 point) {
		Console.WriteLine ("The player fires at " + what + " " + point + ".");
		cam.transform.LookAt (point);
		// The click is read by OnGUI and cleared at the end of the same engine frame, so the frame
		// must follow at once.
		GUI.click (50, 50);
		frame ();
	}

	/// <summary>
	/// The position is set before parenting, so it is a world position.
	/// </summary>
	public static GameObject make (string name, Vector3 position, string tag = "Untagged", GameObject parent = null) {
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.position = position;
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	public static GameObject prefab (string name, string tag = "Untagged") {
		// Unlike make, it is flagged is_prefab and gets no position or parent.
		return new GameObject (name) { tag = tag, is_prefab = true };
	}

	public static Transform[] points (GameObject parent, params Vector3[] at) {
		Transform[] found = new Transform[at.Length];
		// The points are named after the parent plus their index, such as "dest_pos 2", and placed
		// at world positions.
		for (int i = 0; i < at.Length; i++) found [i] = make (parent.name + " " + i, at [i], "Untagged", parent).transform;
		return found;
	}

	static GameObject build_level () {
		// At the same spot as the Player object.
		cam = make ("Main Camera", new Vector3 (0, 2, 0), "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		// The clip that GameManager1.play_click_sound plays through the camera's AudioSource.
		cam.AddComponent<GameManager1> ().click_sound = new AudioClip ("click", 0.1f);
		make ("Player", new Vector3 (0, 2, 0), "Player");
		make ("golden_bullet_setter", Vector3.zero).AddComponent<golden_bullet_setter> ();

		// The soldier, whose chest takes the hits.
		GameObject soldier = prefab ("Soldier", "enemy_soldier");
		soldier.AddComponent<NavMeshAgent> ();
		soldier.AddComponent<Animator> ();
		soldier.AddComponent<enemy_damage> ();
		soldier.AddComponent<enemy_movement1> ();
		make ("chest", new Vector3 (0, 1.2f, 0), "chest", soldier).AddComponent<BoxCollider> ().size = new Vector3 (0.8f, 0.8f, 0.5f);

		// The environment of level 1 and its look.
		GameObject env = prefab ("Desert", "env");
		array_start_pos level = env.AddComponent<array_start_pos> ();
		// Each 0 picks prefabs_enemy_objs[0], the soldier, so three soldiers stand at the three
		// points below.
		level.level_elements = new int[] { 0, 0, 0 };
		level.array_enemy_pos = points (env, new Vector3 (-6, 0, 40), new Vector3 (0, 0, 44), new Vector3 (6, 0, 40));
		level.is_simple_level = true;
		env_start_meta look = env.AddComponent<env_start_meta> ();
		look.skyboxes = new Material[] { new Material { name = "dusk sky" }, new Material { name = "noon sky" } };
		look.ambient_color = new Color[] { new Color (0.8f, 0.5f, 0.3f), new Color (0.9f, 0.9f, 0.8f) };

		game_starter starter = make ("game_starter", Vector3.zero).AddComponent<game_starter> ();
		starter.prefabs_enemy_objs = new GameObject[] { soldier };
		// Slot 0 stays null so that level number 1 indexes the desert directly.
		starter.env_array = new GameObject[] { null, env };
		starter.env_array_pos = new Transform[] { null, make ("env_pos", Vector3.zero).transform };
		starter.start_objs = new GameObject[] { make ("start_menu", Vector3.zero) };

		GameObject ingamegui = make ("ingamegui", Vector3.zero, "ingamegui");
		ingamegui.AddComponent<GameManager> ();
		ingamegui.AddComponent<InGameGUI> ();

		// One humvee drives in.
		GameObject humvee = prefab ("Humvee", "humvee");
		humvee.AddComponent<NavMeshAgent> ();
		humvee_controller car = humvee.AddComponent<humvee_controller> ();
		car.destroyed_car = prefab ("Humvee wreck");
		car.air_strike_explosion = prefab ("Explosion");
		BoxCollider body = humvee.AddComponent<BoxCollider> ();
		body.center = new Vector3 (0, 1, 0);
		body.size = new Vector3 (2, 2, 4);
		enemy_spawner spawner = make ("enemy_spawner", Vector3.zero, "enemy_spawner").AddComponent<enemy_spawner> ();
		// Read as number_of_humvees[GameManager.level_no]: one humvee for level 1, sent after
		// spawn_interval.
		spawner.number_of_humvees = new int[] { 0, 1 };
		spawner.number_of_helis = new int[] { 0, 0 };
		spawner.humvee = humvee;
		GameObject spawn_pos = make ("humvee_spawn_pos", Vector3.zero, "humvee_spawn_pos");
		// The spawner takes point i % length, so with one point every humvee starts at (40, 0,
		// 70).
		spawn_pos.AddComponent<class_of_trans> ().trasn = points (spawn_pos, new Vector3 (40, 0, 70));
		GameObject end_pos = make ("humvee_end_pos", Vector3.zero, "humvee_end_pos");
		end_pos.AddComponent<class_of_trans> ().trasn = points (end_pos, new Vector3 (12, 0, 50));

		// Where the soldiers wander, and the cover they run to once the shooting starts.
		GameObject wand = make ("dest_wand", Vector3.zero, "dest_wand");
		// There are five points for three soldiers. get_random_position loops until it draws a
		// free point, so the points must outnumber the soldiers or it never returns.
		wand.AddComponent<position_distributor> ().wand_pos = points (wand, new Vector3 (-8, 0, 46), new Vector3 (-3, 0, 48), new Vector3 (3, 0, 47), new Vector3 (8, 0, 45), new Vector3 (0, 0, 52));
		GameObject cover = make ("dest_pos", Vector3.zero, "dest_pos");
		cover.AddComponent<dest_positions> ().dest_pos = points (cover, new Vector3 (-10, 0, 36), new Vector3 (-4, 0, 34), new Vector3 (4, 0, 34), new Vector3 (10, 0, 36));
		// Every cover point is a blocker and none is a pillar, so no pillar_run_pos is needed.
		foreach (Transform point in cover.GetComponent<dest_positions> ().dest_pos) point.gameObject.AddComponent<target_properties> ().is_blocker = true;

		GameObject voice = make ("interactive_sound", Vector3.zero);
		voice.AddComponent<AudioSource> ();
		interactive_sound_player lines = voice.AddComponent<interactive_sound_player> ();
		// Each voice line is a one-element array.
		lines.kill_them_all = new AudioClip[] { new AudioClip ("kill them all", 1.5f) };
		lines.mission_accom = new AudioClip[] { new AudioClip ("mission accomplished", 2f) };
		lines.generic_mission_fail = new AudioClip[] { new AudioClip ("mission failed", 2f) };
		lines.golden_bullet = new AudioClip[] { new AudioClip ("golden shot", 1f) };
		lines.barrel_blast = new AudioClip ("barrel blast", 1f);

		make ("bullet_manager", Vector3.zero).AddComponent<bullet_manager> ();
		make ("zoom_panel", Vector3.zero, "zoom_panel");
		dummy_graphics hud = make ("hud", Vector3.zero).AddComponent<dummy_graphics> ();
		hud.cross_hair = new Texture2D (32, 32) { name = "crosshair" };
		hud.simple_bullet = prefab ("Bullet hole");
		hud.golden_bullet = golden_bullet ();

		GameObject barrel = make ("Barrel", new Vector3 (-5, 0, 38));
		// The raised centre matches the aim point in Main.
		barrel.AddComponent<SphereCollider> ().center = new Vector3 (0, 0.5f, 0);
		barrel.AddComponent<on_barrel_explode> ().destroy_prefab = prefab ("Barrel explosion");
		// Returned so Main can aim at it.
		return barrel;
	}

	// The golden bullet, with its rifle barrel, muzzle flash, kill camera and sound.
	public static GameObject golden_bullet () {
		GameObject bullet = prefab ("Golden bullet");
		golden_bullet_starter starter = bullet.AddComponent<golden_bullet_starter> ();
		starter.barrel_obj = make ("Rifle barrel", Vector3.zero, "Untagged", bullet);
		starter.muzzle = make ("Muzzle flash", Vector3.zero, "Untagged", bullet);
		// The flash starts hidden.
		starter.muzzle.SetActive (false);
		golden_effect_controller effect = bullet.AddComponent<golden_effect_controller> ();
		// Set behind and just above the bullet; camera_backing later moves it away from the hit
		// and removes it after backing_time.
		effect.cam_object = make ("Kill camera", new Vector3 (0, 0.3f, -1.5f), "Untagged", bullet);
		// A 2.9-second clip named cam_anim1.
		effect.cam_object.AddComponent<Animation> ().clips.Add (new AnimationClip ("cam_anim1", 2.9f));
		effect.cam_object.AddComponent<camera_backing> ();
		golden_bullet_sounds sounds = bullet.AddComponent<golden_bullet_sounds> ();
		sounds.bullet_fire_sound = new AudioClip ("golden bullet fired", 0.5f);
		sounds.bullet_moving_sound = new AudioClip ("golden bullet flying", 1f);
		sounds.bullet_hit_sound = new AudioClip ("golden bullet hit", 0.5f);
		// The bullet's sounds play through their own AudioSource on a child.
		sounds.audio_player = make ("Bullet sound", Vector3.zero, "Untagged", bullet).AddComponent<AudioSource> ();
		Renderer trail = bullet.AddComponent<Renderer> ();
		trail.sharedMaterial = new Material ();
		trail.sharedMaterial.SetColor ("_TintColor", new Color (1, 0.8f, 0.2f, 1));
		// fade_in_out is given the trail's renderer, which has the golden tint.
		bullet.AddComponent<fade_in_out> ().render_to_fade = trail;
		return bullet;
	}
}
