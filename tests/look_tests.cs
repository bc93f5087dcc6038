/*
 * Checks the sky, ambient light and fog that env_start_meta applies one frame after start, under
 * each of its start_effects modes. The start helper sets the mode, runs one frame, finds which of
 * the three skyboxes was chosen, and checks that the ambient light and fog colour are the colors
 * entry at that index and that fog density lies in [0.002, 0.003]. The facts then check how the
 * index was picked and how the sun is tinted.
 */
using System;
using UnityEngine;
using Xunit;
using static example_level;

// The environment's look at level start.
public class look_tests : test_scene {

	env_start_meta look;
	Color[] colors = { new Color (0.8f, 0.5f, 0.3f), new Color (0.9f, 0.9f, 0.8f), new Color (0.1f, 0.1f, 0.3f) };

	public look_tests () {
		// Cleared and set far out of range so the checks see only values the component wrote.
		RenderSettings.skybox = null;
		RenderSettings.fogDensity = 1f;
		GameObject env = make ("Env", Vector3.zero, "env");
		env.AddComponent<array_start_pos> ();
		look = env.AddComponent<env_start_meta> ();
		look.skyboxes = new[] { new Material (), new Material (), new Material () };
		look.ambient_color = colors;
		look.dir_light = make ("Sun", Vector3.zero).AddComponent<Light> ();
	}

	int start (env_start_meta.start_effects mode) {
		look.start_effects_type = mode;
		Engine.start ();
		Engine.frame ();
		// If the skybox is none of the three, the index is -1 and colors[sky] throws, failing the
		// test.
		int sky = Array.IndexOf (look.skyboxes, RenderSettings.skybox);
		Assert.Equal (colors [sky], RenderSettings.ambientLight);
		Assert.Equal (colors [sky], RenderSettings.fogColor);
		Assert.InRange (RenderSettings.fogDensity, 0.002f, 0.003f);
		return sky;
	}

	[Fact]
	public void random_look_picks_a_sky_with_its_light_and_fog () {
		Assert.InRange (start (env_start_meta.start_effects.random), 0, 2);
		// Random mode leaves the sun white.
		Assert.Equal (Color.white, look.dir_light.color);
	}

	[Fact]
	public void random_after_takes_the_sequence_up_to_its_level_and_tints_the_light () {
		GameManager.level_no = 2;
		look.random_after_no = 2;
		// With level 2 the entry at index 2 is read, so sky 2 is expected, and the sun takes its
		// colour.
		look.public_seq_array = new[] { 0, 0, 2 };
		Assert.Equal (2, start (env_start_meta.start_effects.random_after));
		Assert.Equal (colors [2], look.dir_light.color);
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (1, -1)]
	public void public_seq_takes_its_entry_and_minus_one_means_random (int level_no, int sky) {
		GameManager.level_no = level_no;
		look.public_seq_array = new[] { 1, -1 };
		int picked = start (env_start_meta.start_effects.public_seq);
		if (sky >= 0) Assert.Equal (sky, picked);
	}

	[Fact]
	public void fog_stays_least_where_the_env_says_and_off_where_the_setting_says () {
		GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ().should_not_fog = true;
		start (env_start_meta.start_effects.random);
		// should_not_fog pins density to the low end exactly, and no_fog then leaves it there.
		Assert.Equal (0.002f, RenderSettings.fogDensity);
		look.fog_value = env_start_meta.fog_checker.no_fog;
		look.fog_settings ();
		Assert.Equal (0.002f, RenderSettings.fogDensity);
	}
}
