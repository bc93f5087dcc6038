/*
 * Turns the object by a random angle on each chosen axis whenever it is enabled.
 */
using UnityEngine;

public class FPSRandomRotateAngle : MonoBehaviour {

	public bool RotateX;
	public bool RotateY;
	public bool RotateZ = true;

	private Transform t;

	void Awake () {
		t = transform;
	}

	void OnEnable () {
		Vector3 rot = Vector3.zero;
		// Each angle is a whole degree from 0 to 359, and Rotate adds to the current rotation, so
		// repeated enables build up.
		if (RotateX)
			rot.x = Random.Range(0, 360);
		if (RotateY)
			rot.y = Random.Range(0, 360);
		if (RotateZ)
			rot.z = Random.Range(0, 360);
		t.Rotate(rot);
	}
}
