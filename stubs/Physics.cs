// Stand-in for the Unity engine's camera, screen and physics queries (Camera, Screen, Ray,
// RaycastHit, Physics.Raycast against sphere and box colliders), plainly computed.
namespace UnityEngine {

	public static class Screen {
		/// <summary>
		/// Fixed sizes that scripts may also assign here, unlike Unity, where both are read-only
		/// and report the real window.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		// The enabled camera on the object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject g in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					Camera c = g.GetComponent<Camera> ();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 pos) {
			float tan = Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 dir = new Vector3 ((pos.x / Screen.width * 2f - 1f) * tan * aspect, (pos.y / Screen.height * 2f - 1f) * tan, 1f);
			// The ray starts at the camera's position here, while Unity starts it on the near clip
			// plane.
			return new Ray (transform.position, transform.rotation * dir);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint (float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics {
		// The nearest collider of the active scene that the ray enters.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			float best = float.MaxValue;
			foreach (GameObject g in Engine.scene ()) {
				foreach (Component c in g.components) {
					if (!(c is Collider col) || !col.enabled) continue;
					float d = col.enter (ray);
					if (d >= 0f && d < best) {
						best = d;
						hitInfo = new RaycastHit { point = ray.GetPoint (d), collider = col };
					}
				}
			}
			return best < float.MaxValue;
		}
	}

	public abstract class Collider : Behaviour {
		public Vector3 center;
		// Distance along the ray to where it enters, or -1; a ray starting inside does not hit.
		internal abstract float enter (Ray ray);
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override float enter (Ray ray) {
			Vector3 to = ray.origin - (transform.position + transform.rotation * center);
			float b = Vector3.Dot (to, ray.direction);
			float c = to.sqrMagnitude - radius * radius;
			float disc = b * b - c;
			if (c <= 0f || disc < 0f) return -1f;
			float d = -b - Mathf.Sqrt (disc);
			return d >= 0f ? d : -1f;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
		internal override float enter (Ray ray) {
			Quaternion back = Quaternion.Inverse (transform.rotation);
			Vector3 o = back * (ray.origin - (transform.position + transform.rotation * center));
			Vector3 d = back * ray.direction;
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++) {
				if (System.Math.Abs (ds [i]) < 1e-8f) {
					if (System.Math.Abs (os [i]) > half [i]) return -1f;
					continue;
				}
				float t1 = (-half [i] - os [i]) / ds [i], t2 = (half [i] - os [i]) / ds [i];
				near = System.Math.Max (near, System.Math.Min (t1, t2));
				far = System.Math.Min (far, System.Math.Max (t1, t2));
			}
			return near <= far && near > 0f ? near : -1f;
		}
	}
}
