// Stand-in for the Unity engine's rendering, immediate-mode GUI, log and saved preferences
// (Material, Renderer, Light, RenderSettings, ParticleSystem, Texture2D, GUISkin, GUI, Debug,
// PlayerPrefs). Nothing is rendered: what the GUI draws is kept in GUI.drawn, and a click queued by
// the host with GUI.click presses the button under it in the next OnGUI pass.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		public Material () { }
		public Material (Material source) {
			name = source.name;
			colors = new Dictionary<string, Color> (source.colors);
		}
		public Color GetColor (string name) { return colors.TryGetValue (name, out Color c) ? c : new Color (); }
		public void SetColor (string name, Color value) { colors [name] = value; }
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		Material instance;
		// This renderer's own copy of the shared material, as in Unity.
		public Material material {
			get {
				if (instance == null && sharedMaterial != null) instance = new Material (sharedMaterial);
				return instance;
			}
			set { instance = value; }
		}
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public static class RenderSettings {
		public static Material skybox;
		public static Color ambientLight;
		public static Color fogColor;
		public static float fogDensity;
	}

	public class ParticleSystem : Component {
		public float startSize = 1f;
		public float startSpeed = 5f;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin : Object { }

	public static class GUI {
		// Stand-in only: what the last OnGUI pass drew, and the clicks waiting for the next one.
		public static List<string> drawn = new List<string> ();
		internal static List<Vector2> clicks = new List<Vector2> ();

		public static void click (float x, float y) { clicks.Add (new Vector2 (x, y)); }
		internal static void reset () {
			drawn.Clear ();
			clicks.Clear ();
		}

		public static bool Button (Rect position, string text) {
			drawn.Add ("[" + text + "]");
			int i = clicks.FindIndex (position.Contains);
			if (i < 0) return false;
			clicks.RemoveAt (i);
			return true;
		}
		public static void Label (Rect position, string text) { drawn.Add (text); }
		public static void DrawTexture (Rect position, Texture image) { drawn.Add ("<" + image.name + ">"); }
	}

	public static class Debug {
		// Stand-in only: every line logged, in order.
		public static List<string> logged = new List<string> ();

		public static void Log (object message) {
			logged.Add (message + "");
			Console.WriteLine (message);
		}
		public static void LogError (object message) { Log ("Error: " + message); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return ints.TryGetValue (key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}
}
