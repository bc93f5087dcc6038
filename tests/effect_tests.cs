/*
 * Tests the effect helpers. An effect under a parent, with a 2-second clip, must get its clip
 * slowed to speed 0.3 and be detached with its world position kept. It must get a random z turn on
 * start and a new one after each re-enable. The particle scaler must rescale a child system when
 * its scale changes.
 */
using UnityEngine;
using Xunit;
using static example_level;

// The effect helpers.
public class effect_tests : test_scene {

	[Fact]
	public void helpers_slow_their_clip_detach_and_turn_on_each_enable () {
		GameObject parent = make ("Parent", new Vector3 (1, 2, 3));
		GameObject effect = make ("Effect", new Vector3 (1, 2, 5), "Untagged", parent);
		effect.AddComponent<Animation> ().clips.Add (new AnimationClip ("smoke", 2f));
		effect.AddComponent<animation_acc_time> ().animation_name = "smoke";
		effect.AddComponent<remove_parent> ();
		effect.AddComponent<FPSRandomRotateAngle> ();
		Engine.start ();
		float turned = effect.transform.localEulerAngles.z;
		Assert.NotEqual (0f, turned);
		Engine.frame ();
		Assert.Equal (0.3f, effect.GetComponent<Animation> () ["smoke"].speed);
		Assert.Null (effect.transform.parent);
		Assert.Equal (new Vector3 (1, 2, 5), effect.transform.position);

		effect.SetActive (false);
		effect.SetActive (true);
		Assert.NotEqual (turned, effect.transform.localEulerAngles.z);
	}

	[Fact]
	public void particle_scaler_rescales_its_particle_systems_when_the_scale_changes () {
		GameObject effect = make ("Effect", Vector3.zero);
		FPSParticleSystemScaler scaler = effect.AddComponent<FPSParticleSystemScaler> ();
		ParticleSystem sparks = make ("Sparks", Vector3.zero, "Untagged", effect).AddComponent<ParticleSystem> ();
		Engine.start ();
		Engine.frame ();
		// From start size 1 and start speed 5, a scale of 2 is expected to give 2 and 10. Two
		// frames are allowed for the change to be picked up.
		scaler.particlesScale = 2f;
		Engine.frames (2);
		Assert.Equal (2f, sparks.startSize);
		Assert.Equal (10f, sparks.startSpeed);
	}
}
