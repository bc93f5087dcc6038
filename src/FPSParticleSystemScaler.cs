using UnityEngine;


/// <summary>
/// Start and Update also run in the editor.
/// </summary>
[ExecuteInEditMode]
public class FPSParticleSystemScaler : MonoBehaviour {
	
	private float oldScale;
	public float particlesScale=1.0f;
	
	void  Start (){
		oldScale = particlesScale;
	}
	
	void  Update (){
		// Rescales the particle systems under this object when the scale has been changed.
		if (particlesScale != oldScale) {
			float scale = particlesScale / oldScale;
			foreach (ParticleSystem particles in GetComponentsInChildren<ParticleSystem> ()) {
				particles.startSize *= scale;
				particles.startSpeed *= scale;
			}
			oldScale = particlesScale;
		}
	}
}
