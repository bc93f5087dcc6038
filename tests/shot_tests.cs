/*
 * Checks the player's shot, which fire_at aims with the main camera and fires by clicking the Fire
 * button. The constructor places the camera, the InGameGUI that grants permission to fire, the
 * bullet manager and a HUD that holds the crosshair, the hole prefab and the golden bullet prefab.
 * enemy builds soldiers with a set health, and play starts the engine and runs permit_to_fire for
 * one frame; shots only land after that. An ordinary shot takes health and leaves a hole tagged
 * hole, and the facts count those holes. A shot at the last enemy instead goes through the golden
 * bullet sequence: slow time, the kill camera, sounds, then cleanup. The remaining facts test the
 * golden bullet rule and its helper scripts one at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static example_level;

// The player's shot through the Fire button, and the golden bullet.
public class shot_tests : test_scene {

	/// <summary>
	/// Its permit_to_fire coroutine has to run before a Fire click does anything, as the test at
	/// 318 shows.
	/// </summary>
	InGameGUI permit;

	// The main camera at (0, 2, 0), the GUI that permits firing, the bullet manager and the crosshair.
	public shot_tests () {
		// At y 2, the same height as the enemies, so the camera aims straight at them.
		make ("Main Camera", new Vector3 (0, 2, 0), "MainCamera").AddComponent<Camera> ();
		permit = make ("ingamegui", Vector3.zero, "ingamegui").AddComponent<InGameGUI> ();
		make ("bullet_manager", Vector3.zero).AddComponent<bullet_manager> ();
		dummy_graphics hud = make ("Hud", Vector3.zero).AddComponent<dummy_graphics> ();
		hud.cross_hair = new Texture2D (32, 32);
		// Holes are tagged hole so a test can count the shots that hit.
		hud.simple_bullet = prefab ("Hole", "hole");
		hud.golden_bullet = golden_bullet ();
	}

	// A soldier whose collider is on itself, or on a body part under it.
	static enemy_damage enemy (Vector3 at, float health, string part = null) {
		GameObject soldier = make ("Soldier", at, "enemy_soldier");
		// Records the messages the soldier receives.
		soldier.AddComponent<message_probe> ();
		(part == null ? soldier : make (part, at, part, soldier)).AddComponent<SphereCollider> ();
		enemy_damage damage = soldier.AddComponent<enemy_damage> ();
		damage.total_health = health;
		return damage;
	}

	void play () {
		Engine.start ();
		// Without this coroutine a Fire click does nothing; the following frame lets it take
		// effect.
		permit.StartCoroutine (permit.permit_to_fire ());
		Engine.frame ();
	}

	[Fact]
	public void fire_hands_the_hit_to_what_the_crosshair_is_on () {
		enemy_damage soldier = enemy (new Vector3 (-4, 2, 20), 200);
		// Two enemies, so neither is the last and both take ordinary shots: 200 drops to 100 and
		// 300 to 200, a shot on the chest child included.
		enemy_damage chested = enemy (new Vector3 (4, 2, 20), 300, "chest");
		GameObject humvee = make ("Humvee", new Vector3 (0, 2, 40));
		foreach (string points_tag in new[] { "humvee_spawn_pos", "humvee_end_pos" }) {
			GameObject at = make (points_tag, Vector3.zero, points_tag);
			// The humvee's spawn and end points are both its own position, so it stays in the
			// crosshair.
			at.AddComponent<class_of_trans> ().trasn = points (at, humvee.transform.position);
		}
		humvee.AddComponent<NavMeshAgent> ();
		humvee.AddComponent<humvee_controller> ();
		humvee.AddComponent<BoxCollider> ();
		GameObject barrel = make ("Barrel", new Vector3 (20, 2, 10));
		barrel.AddComponent<on_barrel_explode> ().destroy_prefab = prefab ("Blast", "blast");
		barrel.AddComponent<SphereCollider> ();
		play ();

		fire_at (soldier.transform.position);
		// Any shot raises the alarm.
		Assert.True (Gun.flag_alarmed);
		fire_at (chested.transform.position);
		Assert.Equal (new[] { 100f, 200f }, new[] { soldier.total_health, chested.total_health });
		// With one enemy left, the humvee and the barrel still take ordinary shots.
		kill (soldier.gameObject);
		fire_at (humvee.transform.position);
		fire_at (humvee.transform.position);
		Assert.Equal (1, GameManager.humvee_destroyed);
		fire_at (barrel.transform.position);
		Assert.Single (GameObject.FindGameObjectsWithTag ("blast"));
		// Five holes: one in each soldier, two in the humvee and one in the barrel.
		Assert.Equal (5, GameObject.FindGameObjectsWithTag ("hole").Length);
		Assert.False (golden_effect_controller.is_golden_bullet);
		Assert.False (logged ("Error"));
	}

	[Fact]
	public void no_shot_before_permit_to_fire_and_a_miss_only_raises_the_alarm () {
		enemy_damage soldier = enemy (new Vector3 (0, 2, 20), 300);
		Engine.start ();
		Engine.frame ();
		// Before the permit, even an aimed shot is ignored and raises no alarm.
		fire_at (soldier.transform.position);
		Assert.False (Gun.flag_alarmed);
		permit.StartCoroutine (permit.permit_to_fire ());
		Engine.frame ();
		// Aimed above the soldier: a miss raises the alarm but leaves no damage and no hole.
		fire_at (new Vector3 (0, 40, 20));
		Assert.Equal (300f, soldier.total_health);
		Assert.True (Gun.flag_alarmed);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("hole"));
	}

	[Fact]
	public void the_last_enemy_dies_to_the_golden_bullet () {
		// The only enemy, so the first shot at it is golden.
		enemy_damage last = enemy (new Vector3 (0, 2, 20), 300, "chest");
		GameObject zoom = make ("Zoom panel", Vector3.zero, "zoom_panel");
		play ();
		fire_at (last.transform.position);
		// The first frame of the golden shot halves time, sets the golden flag, hides the zoom
		// panel and plays one sound.
		Assert.Equal (0.5f, Time.timeScale);
		Assert.True (golden_effect_controller.is_golden_bullet);
		Assert.False (zoom.activeSelf);
		Assert.Equal (new[] { "golden bullet fired" }, AudioSource.played);

		// One frame later the bullet is flying: muzzle flash on, kill camera animating.
		Engine.frame ();
		Assert.Equal ("golden bullet flying", AudioSource.played.Last ());
		Assert.True (named ("Muzzle flash").activeSelf);
		Assert.True (named ("Kill camera").GetComponent<Animation> ().IsPlaying ("cam_anim1"));
		// The test expects the hit within 30 frames; it restores time, plays the hit sound and
		// brings the zoom panel back.
		Assert.True (Engine.run_until (() => last.is_dead, 30));
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("golden bullet hit", AudioSource.played.Last ());
		Assert.True (zoom.activeSelf);

		Engine.frame ();
		// The frame after the hit removes the bullet and detaches the rifle barrel and the kill
		// camera.
		Assert.Null (named ("Golden bullet(Clone)"));
		Assert.Null (named ("Rifle barrel").transform.parent);
		Transform cam = named ("Kill camera").transform;
		Assert.Null (cam.parent);
		// The detached camera moves further from the dead enemy each frame, and it is removed
		// within 30 more frames.
		float away = Vector3.Distance (cam.position, last.transform.position);
		Engine.frame ();
		Assert.True (Vector3.Distance (cam.position, last.transform.position) > away);
		Engine.frames (30);
		Assert.Null (named ("Kill camera"));
	}

	[Fact]
	public void golden_bullet_only_for_the_last_enemy_and_on_level_3_only_for_the_officer () {
		enemy_damage first = enemy (Vector3.zero, 100), second = enemy (Vector3.zero, 100);
		Engine.start ();
		bullet_manager manager = bullet_manager.Instance;
		// False while another enemy is still alive.
		Assert.False (manager.should_golden_bullet (first.gameObject));
		kill (second.gameObject);
		Assert.True (manager.should_golden_bullet (first.gameObject));
		manager.set_enemy_tag ("");
		// An empty enemy tag leaves the rule unchanged.
		Assert.True (manager.should_golden_bullet (first.gameObject));

		GameManager.level_no = 3;
		// On level 3 an ordinary last enemy no longer qualifies.
		Assert.False (manager.should_golden_bullet (first.gameObject));
		// The officer instance made next is then the only enemy.
		kill (first.gameObject);
		GameObject officer = Object.Instantiate (prefab ("Security_officer_Male_for_first", "enemy_soldier"));
		Assert.True (manager.should_golden_bullet (officer));
		manager.set_enemy_tag ("officer");
		// After the tag is set to officer, the officer does not qualify either.
		Assert.False (manager.should_golden_bullet (officer));
	}

	[Fact]
	public void golden_bullet_setter_clears_the_golden_flag_at_scene_start () {
		// Set before start so the test can see the setter clear it.
		golden_effect_controller.is_golden_bullet = true;
		make ("Setter", Vector3.zero).AddComponent<golden_bullet_setter> ();
		Engine.start ();
		Engine.frame ();
		Assert.False (golden_effect_controller.is_golden_bullet);
	}

	[Fact]
	public void fade_out_raises_the_tint_alpha_to_half () {
		GameObject trail = make ("Trail", Vector3.zero);
		Renderer look = trail.AddComponent<Renderer> ();
		look.sharedMaterial = new Material ();
		look.sharedMaterial.SetColor ("_TintColor", new Color (1, 0.8f, 0.2f, 1));
		trail.AddComponent<fade_in_out> ().render_to_fade = look;
		Engine.start ();
		trail.SendMessage ("fade_out");
		Engine.frames (60);
		Color tint = look.material.GetColor ("_TintColor");
		// Alpha starts at 1 and ends near 0.5 within 60 frames; green is unchanged, so only alpha
		// is faded.
		Assert.InRange (tint.a, 0.5f, 0.53f);
		Assert.Equal (0.8f, tint.g);
	}

	[Fact]
	public void golden_bullet_sounds_find_their_source_loop_and_stop () {
		GameObject bullet = make ("Bullet", Vector3.zero);
		AudioSource source = bullet.AddComponent<AudioSource> ();
		golden_bullet_sounds sounds = bullet.AddComponent<golden_bullet_sounds> ();
		sounds.bullet_fire_sound = new AudioClip ("fire", 1f);
		sounds.bullet_moving_sound = new AudioClip ("moving", 1f);
		sounds.bullet_hit_sound = new AudioClip ("hit", 0.5f);
		Engine.start ();
		bullet.SendMessage ("play_fire_sound");
		// The sounds component picks up the AudioSource on its own object when the first sound
		// plays.
		Assert.Same (source, sounds.audio_player);
		bullet.SendMessage ("set_repeating");
		bullet.SendMessage ("play_moving_sound");
		Assert.True (source.loop);

		bullet.SendMessage ("play_hit_sound");
		// The hit sound turns looping off and plays last.
		Assert.False (source.loop);
		Assert.Equal (new[] { "fire", "moving", "hit" }, AudioSource.played);
		Engine.frames (20);
		// Unity's overloaded equality makes a destroyed object compare equal to null, so this
		// checks that the bullet has been removed.
		Assert.True (bullet == null);
	}
}
