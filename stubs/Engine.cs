// Stand-in for the Unity player loop, which cannot run here. The host builds a scene in code, calls
// Engine.start() as Unity does on loading it, then Engine.frame() for each frame:
// Start (before each script's first Update), Update, nav agents, due Invokes, coroutines, OnGUI, and
// at the end of the frame the due Destroys. Messages are found by name on the script's class or its
// bases, at any access level; an exception in a script is logged as an error, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		public static float frame_step = 1f / 30f;
		public static bool playing { get; private set; }
		public static int frame_count { get; private set; }

		internal static List<GameObject> objects = new List<GameObject> ();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
		static List<Routine> routines = new List<Routine> ();
		static List<Action> posted = new List<Action> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float due;
		}

		// A new, empty scene with the engine's state as at launch.
		public static void reset () {
			playing = false;
			frame_count = 0;
			objects.Clear ();
			destroys.Clear ();
			invokes.Clear ();
			routines.Clear ();
			posted.Clear ();
			Time.timeScale = 1f;
			Time.time = Time.deltaTime = Time.unscaledTime = 0f;
			Debug.logged.Clear ();
			AudioSource.played.Clear ();
			GUI.reset ();
			PlayerPrefs.DeleteAll ();
		}

		// Loads the scene built so far: Awake then OnEnable on each active object.
		public static void start () {
			playing = true;
			foreach (GameObject g in scene ()) if (g.transform.parent == null) wake (g);
		}

		public static void frames (int count) {
			for (int i = 0; i < count; i++) frame ();
		}

		// Runs frames until the condition holds; false if it still does not after max_frames.
		public static bool run_until (Func<bool> condition, int max_frames) {
			for (int i = 0; i < max_frames && !condition (); i++) frame ();
			return condition ();
		}

		public static void frame () {
			frame_count++;
			Time.deltaTime = frame_step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += frame_step;
			Action[] actions = posted.ToArray ();
			posted.Clear ();
			foreach (Action a in actions) a ();

			for (List<MonoBehaviour> todo = behaviours (b => !b.started); todo.Count > 0; todo = behaviours (b => !b.started)) {
				foreach (MonoBehaviour b in todo) {
					if (b.started || !runs (b)) continue;
					b.started = true;
					run (b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours (b => b.started)) if (runs (b)) run (b, "Update");
			foreach (GameObject g in scene ()) foreach (Component c in g.components.ToArray ()) if (!(c is Behaviour k) || k.enabled) c.tick ();

			foreach (Tuple<MonoBehaviour, string, float> i in invokes.ToArray ()) {
				if (i.Item3 > Time.time) continue;
				invokes.Remove (i);
				if (alive (i.Item1)) run (i.Item1, i.Item2);
			}
			foreach (Routine r in routines.ToArray ()) {
				if (!alive (r.owner)) routines.Remove (r);
				else if (frame_count >= r.frame && Time.time >= r.due) step (r);
			}

			GUI.drawn.Clear ();
			foreach (MonoBehaviour b in behaviours (b => b.started)) if (runs (b)) run (b, "OnGUI");
			GUI.clicks.Clear ();

			foreach (KeyValuePair<Object, float> d in destroys.ToArray ()) {
				if (d.Value > Time.time) continue;
				destroys.Remove (d);
				destroy_now (d.Key);
			}
		}

		// Active objects of the scene, in the order they were made.
		internal static List<GameObject> scene () {
			return objects.FindAll (g => g.in_scene && g.activeInHierarchy);
		}

		static List<MonoBehaviour> behaviours (Predicate<MonoBehaviour> which) {
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject g in scene ()) foreach (Component c in g.components) if (c is MonoBehaviour b && b.awoken && b.enabled && which (b)) found.Add (b);
			return found;
		}

		static bool alive (MonoBehaviour b) { return b != null && b.gameObject.activeInHierarchy; }
		static bool runs (MonoBehaviour b) { return alive (b) && b.enabled; }

		internal static void wake (GameObject root) {
			foreach (GameObject g in root.transform.hierarchy ()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray ()) if (c is MonoBehaviour b) wake (b);
			}
		}

		internal static void wake (MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				run (b, "Awake");
			}
			if (b.enabled && alive (b)) run (b, "OnEnable");
		}

		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();

		static MethodInfo find (Type type, string name) {
			Tuple<Type, string> key = Tuple.Create (type, name);
			if (methods.TryGetValue (key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters ().Length <= 1) found = m;
				}
			}
			return methods [key] = found;
		}

		// Calls the named method if the script has one; what it throws goes to the caller.
		internal static bool call (MonoBehaviour b, string name, object value) {
			MethodInfo m = find (b.GetType (), name);
			if (m == null) return false;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}

		// Calls a message of the engine's own; an exception is logged, and the frame goes on.
		internal static void run (MonoBehaviour b, string name) {
			try {
				call (b, name, null);
			} catch (Exception e) {
				Debug.LogError (e);
			}
		}

		internal static Coroutine start_coroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			step (r);
			return new Coroutine ();
		}

		static void step (Routine r) {
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e);
				more = false;
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame_count + 1;
			r.due = wait == null ? 0f : Time.time + wait.seconds;
		}

		internal static void invoke_later (MonoBehaviour owner, string name, float due) {
			invokes.Add (Tuple.Create (owner, name, due));
		}

		// Stand-in only: runs an action at the start of the next frame (an SDK's callbacks).
		public static void post (Action action) { posted.Add (action); }

		internal static void destroy_later (Object obj, float due) {
			destroys.Add (new KeyValuePair<Object, float> (obj, due));
		}

		static void destroy_now (Object obj) {
			if (obj == null) return;
			if (obj is GameObject g) {
				foreach (GameObject part in g.transform.hierarchy ()) {
					part.destroyed = true;
					foreach (Component c in part.components) c.destroyed = true;
					objects.Remove (part);
				}
				g.transform.set_parent_local (null);
			} else if (obj is Component c && !(c is Transform)) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		// A deep copy of the original's whole hierarchy; references into that hierarchy point at the
		// copies. Public and [SerializeField] fields are copied, as Unity copies what it serializes.
		internal static T instantiate<T> (T original, Vector3? position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = copy_object (source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = position.HasValue ? rotation : source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component from && !(from is Transform)) copy_fields (from, pair.Value, map);
			}
			if (playing && copy.activeInHierarchy) wake (copy);
			return (T)map [original];
		}

		static GameObject copy_object (GameObject source, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (source.name) { tag = source.tag, active = source.active };
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.transform.copy_local (source.transform);
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				copy.attach (n);
				map [c] = n;
			}
			foreach (Transform child in source.transform.children) {
				copy_object (child.gameObject, map).transform.set_parent_local (copy.transform);
			}
			return copy;
		}

		static void copy_fields (Component from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined (typeof (SerializeField))) && !f.IsInitOnly) {
						f.SetValue (to, remap (f.GetValue (from), map));
					}
				}
			}
		}

		static object remap (object value, Dictionary<Object, Object> map) {
			if (value is Object o) return !ReferenceEquals (o, null) && map.TryGetValue (o, out Object copy) ? copy : o;
			if (value is Array a) {
				Array copy = (Array)a.Clone ();
				for (int i = 0; i < a.Length; i++) copy.SetValue (remap (a.GetValue (i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) copy.Add (remap (item, map));
				return copy;
			}
			return value;
		}
	}
}
