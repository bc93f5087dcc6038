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
		
	}
}
