// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and the script attributes), so the game's scripts run outside
// Unity. Only what the scripts call, plus what the host (Engine) needs to drive them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null and converts to false, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool a_gone = ReferenceEquals (a, null) || a.destroyed;
			bool b_gone = ReferenceEquals (b, null) || b.destroyed;
			return a_gone || b_gone ? a_gone && b_gone : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Gives the bare name here; Unity's ToString also appends the type name in parentheses.
		/// </summary>
		public override string ToString () { return name; }

		public static T Instantiate<T> (T original) where T : Object {
			return Engine.instantiate (original, null, Quaternion.identity);
		}
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.instantiate (original, position, rotation);
		}
		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { Engine.destroy_later (obj, Time.time + t); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		public string tag = "Untagged";
		// Stand-in only: a prefab (and all under it) stays out of the scene and its scripts never run.
		public bool is_prefab;
		internal bool active = true;
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			attach (transform);
			Engine.objects.Add (this);
		}

		internal void attach (Component c) {
			c.gameObject = this;
			components.Add (c);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool in_scene { get { return !destroyed && !transform.root.gameObject.is_prefab; } }

		/// <summary>
		/// Deactivating runs nothing here, while Unity calls OnDisable on the object's enabled
		/// scripts.
		/// </summary>
		public void SetActive (bool value) {
			if (active == value) return;
			active = value;
			if (value && Engine.playing && in_scene && activeInHierarchy) Engine.wake (this);
		}

		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance (typeof (T), true);
			attach (c);
			if (Engine.playing && in_scene && activeInHierarchy && c is MonoBehaviour b) Engine.wake (b);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
		public T GetComponentInChildren<T> () where T : Component {
			if (!activeInHierarchy) return null;
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) {
				if (found != null) break;
				found = child.gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject g in transform.hierarchy ()) if (g.activeInHierarchy) foreach (Component c in g.components) if (c is T t) found.Add (t);
			return found.ToArray ();
		}
		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.GetComponent<T> ();
				if (found != null) return found;
			}
			return null;
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component c in components.ToArray ()) {
					if (c is MonoBehaviour b && Engine.call (b, methodName, value)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found [0] : null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub (and null from
		/// FindGameObjectWithTag), unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene ().FindAll (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
		public T GetComponentInParent<T> () where T : Component { return gameObject.GetComponentInParent<T> (); }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
		public void SendMessage (string methodName, SendMessageOptions options) { gameObject.SendMessage (methodName, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { gameObject.SendMessage (methodName, value, options); }
		// Stand-in only: engine components that act each frame (the nav mesh agent) do it here.
		internal virtual void tick () { }
	}

	public class Behaviour : Component {
		[SerializeField] bool is_enabled = true;
		public bool enabled {
			get { return is_enabled; }
			// Disabling runs nothing here, while Unity calls OnDisable on a script that is
			// disabled.
			set {
				if (is_enabled == value) return;
				is_enabled = value;
				if (value && this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) Engine.run (b, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) { Debug.Log (message); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.start_coroutine (this, routine); }
		public void Invoke (string methodName, float time) { Engine.invoke_later (this, methodName, Time.time + time); }
	}

	public class Transform : Component {
		Vector3 local_position;
		Quaternion local_rotation = Quaternion.identity;
		Transform parent_transform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			// The parent's scale plays no part here, unlike Unity, where a child's local position
			// is scaled by its parent's scale.
			get { return parent_transform == null ? local_position : parent_transform.position + parent_transform.rotation * local_position; }
			set { local_position = parent_transform == null ? value : Quaternion.Inverse (parent_transform.rotation) * (value - parent_transform.position); }
		}
		public Quaternion rotation {
			get { return parent_transform == null ? local_rotation : parent_transform.rotation * local_rotation; }
			set { local_rotation = parent_transform == null ? value : Quaternion.Inverse (parent_transform.rotation) * value; }
		}
		public Vector3 localEulerAngles {
			get { return local_rotation.eulerAngles; }
			set { local_rotation = Quaternion.Euler (value); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position and rotation, as Unity's parent setter does.
		public Transform parent {
			get { return parent_transform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				set_parent_local (value);
				position = p;
				rotation = r;
			}
		}
		internal void set_parent_local (Transform value) {
			if (!ReferenceEquals (parent_transform, null)) parent_transform.children.Remove (this);
			parent_transform = value;
			if (!ReferenceEquals (value, null)) value.children.Add (this);
		}
		internal void copy_local (Transform from) {
			local_position = from.local_position;
			local_rotation = from.local_rotation;
		}
		public Transform root { get { return parent_transform == null ? this : parent_transform.root; } }

		// This object and every object under it, parents first.
		internal List<GameObject> hierarchy () {
			List<GameObject> all = new List<GameObject> { gameObject };
			foreach (Transform child in children) all.AddRange (child.hierarchy ());
			return all;
		}

		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition) {
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0f) rotation = Quaternion.LookRotation (dir);
		}
		public void Rotate (Vector3 eulers) { local_rotation = local_rotation * Quaternion.Euler (eulers); }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class Coroutine : YieldInstruction { }

	[AttributeUsage (AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
