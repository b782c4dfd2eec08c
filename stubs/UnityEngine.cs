// A stand-in for the Unity engine: the members src/ calls and the plumbing example/ needs; no rendering, physics or collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up = new (0, 1, 0), down = new (0, -1, 0);
		public static implicit operator N.Vector3 (Vector3 v) { return new (v.x, v.y, v.z); }
		public static implicit operator Vector3 (N.Vector3 v) { return new (v.X, v.Y, v.Z); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return N.Vector3.Add (a, b); }
		public static Vector3 operator * (Vector3 a, float d) { return N.Vector3.Multiply (a, d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public override string ToString () { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return $"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})"; }
	}

	public class Transform {
		public Vector3 position;
		public N.Quaternion rotation = N.Quaternion.Identity;
		public Vector3 forward {
			get { return TransformVector (new (0, 0, 1)); }
			set {
				N.Vector3 f = N.Vector3.Normalize (value);
				rotation = N.Quaternion.CreateFromYawPitchRoll (MathF.Atan2 (f.X, f.Z), -MathF.Asin (f.Y), 0);
			}
		}
		public Vector3 TransformVector (Vector3 v) { return N.Vector3.Transform (v, rotation); }
		// About the object's own axis.
		public void Rotate (Vector3 axis, float degrees) {
			rotation *= N.Quaternion.CreateFromAxisAngle (axis, degrees * MathF.PI / 180);
		}
	}

	public class GameObject {
		public static List<GameObject> all = new ();
		public bool keep;
		public string name;
		public Transform transform = new Transform ();
		public List<Component> components = new ();
		public GameObject (string name) { this.name = name; all.Add (this); }
		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		public static void DontDestroyOnLoad (GameObject o) { o.keep = true; }
	}

	public class CharacterController : Component {
		/// <summary>
		/// Adds the whole motion with no collision or grounding, unlike Unity's controller, which
		/// stops and slides against colliders.
		/// </summary>
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	public class AnimationState { public float speed = 1; }

	public class Animation : Component {
		public Dictionary<string, AnimationState> states = new ();
		public AnimationState this[string name] { get { return states.GetValueOrDefault (name); } }
	}

	public class AudioClip {}

	public class Material {
		Dictionary<string, Color> colors = new ();
		Dictionary<string, float> floats = new ();
		public Color GetColor (string name) { return colors.GetValueOrDefault (name); }
		public void SetColor (string name, Color value) { colors[name] = value; }
		public float GetFloat (string name) { return floats.GetValueOrDefault (name); }
		public void SetFloat (string name, float value) { floats[name] = value; }
	}

	public static class RenderSettings {
		public static Material skybox;
		public static bool fog;
		public static Color fogColor, ambientLight;
		public static float fogDensity, haloStrength, flareStrength;
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Max (float a, float b) { return Math.Max (a, b); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
	}

	/// <summary>
	/// Writable here; in Unity deltaTime is read-only and set by the engine each frame.
	/// </summary>
	public static class Time { public static float deltaTime; }

	public static class Input {
		// The frame's axes, and the keys and buttons pressed in it.
		public static Dictionary<string, float> axes = new ();
		public static HashSet<string> pressed = new ();
		public static float GetAxis (string name) { return axes.GetValueOrDefault (name); }
		public static bool GetKeyDown (string name) { return pressed.Contains (name); }
		public static bool GetButtonDown (string name) { return pressed.Contains (name); }
	}

	public static class Application {
		public static bool quitRequested;
		public static string levelRequested;
		/// <summary>
		/// Only sets a flag that Program checks; Unity closes the player.
		/// </summary>
		public static void Quit () { quitRequested = true; }
		/// <summary>
		/// Only records the name for Program to load at frame end; Unity starts loading and returns
		/// an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync (string name) { levelRequested = name; }
	}

	public static class Cursor { public static bool visible = true; }

	public class ExecuteInEditMode : Attribute {}
	/// <summary>
	/// Drops min and max; Unity's attribute keeps them as fields.
	/// </summary>
	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) {} }
	public class MultilineAttribute : Attribute {}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
