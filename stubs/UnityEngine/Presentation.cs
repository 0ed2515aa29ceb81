// Stand-in for the Unity engine: renderers, cameras, texts, GUI, sound, animation and particles.
// Nothing is drawn or played; the holders keep the values set on them. Renderer.isVisible, the
// camera rays, colliders and GUI.Button do the real work, since the scripts use them as logic.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public sealed class Texture2D : Texture
	{
		/// <summary>
		/// The width and height are ignored, and the texture keeps no size, whereas Unity's
		/// Texture2D is created with that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}
	public sealed class Font : Object { }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				return enabled && gameObject.activeInHierarchy && (object)cam != null && cam.Sees(transform);
			}
		}
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		/// <summary>
		/// This is empty, while Unity resets the camera's aspect to the screen's. The stub has no
		/// aspect of its own, since Sees and ScreenPointToRay always use Screen.width /
		/// Screen.height.
		/// </summary>
		public void ResetAspect() { }
		// An orthographic view: the object's bounds (a unit box by its position, rotation and scale, as
		// Unity tests a renderer's bounds) reach in front of the camera and into its size and aspect.
		internal bool Sees(Transform t)
		{
			float[] lo = { float.MaxValue, float.MaxValue, float.MaxValue }, hi = { float.MinValue, float.MinValue, float.MinValue };
			for (int i = 0; i < 8; i++)
			{
				Vector3 d = Quaternion.Rotate(Quaternion.Inverse(transform.rotation), t.TransformPoint(new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f)) - transform.position);
				float[] v = { d.x, d.y, d.z };
				for (int k = 0; k < 3; k++) { lo[k] = Math.Min(lo[k], v[k]); hi[k] = Math.Max(hi[k], v[k]); }
			}
			float w = orthographicSize * Screen.width / Screen.height;
			return hi[2] > 0 && lo[0] <= w && hi[0] >= -w && lo[1] <= orthographicSize && hi[1] >= -orthographicSize;
		}
		/// <summary>
		/// This always casts an orthographic ray, whereas Unity casts a perspective ray unless the
		/// camera is set to orthographic.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float sx = (p.x / Screen.width * 2 - 1) * orthographicSize * Screen.width / Screen.height;
			float sy = (p.y / Screen.height * 2 - 1) * orthographicSize;
			Quaternion r = transform.rotation;
			return new Ray { origin = transform.position + Quaternion.Rotate(r, new Vector3(sx, sy, 0)), direction = Quaternion.Rotate(r, new Vector3(0, 0, 1)) };
		}
	}

	public struct Ray { internal Vector3 origin, direction; }
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		internal float distance;
	}

	/// <summary>A box of its object's position, rotation and scale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		internal bool Hit(Ray ray, out float distance)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 o = Quaternion.Rotate(inv, ray.origin - transform.position), d = Quaternion.Rotate(inv, ray.direction), e = transform.lossyScale * 0.5f;
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, es = { Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z) };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-6f) { if (Math.Abs(os[i]) > es[i]) return false; continue; }
				float t1 = (-es[i] - os[i]) / ds[i], t2 = (es[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && far >= 0;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			// Only the first Collider of each object is tested, while Unity tests every collider.
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy && go.GetComponent<Collider>() is Collider c && c.enabled && c.Hit(ray, out float d) && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d };
			return (object)hit.collider != null;
		}
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public TextAnchor anchor;
		public float characterSize = 1;
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class GUIElement : Behaviour { }
	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
		public Vector2 pixelOffset;
	}
	public sealed class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;
	}

	public sealed class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>Immediate GUI: keeps this frame's labels and buttons; a button is clicked when the mouse was released inside it.</summary>
	public static class GUI
	{
		public static List<string> Shown = new List<string>();
		static bool wasDown, released;
		static Rect lastButton;
		internal static void Reset()
		{
			Shown.Clear();
			lastButton = new Rect(-1, -1, 0, 0);
			bool down = Input.GetButton("Fire1");
			released = wasDown && !down;
			wasDown = down;
		}
		public static void Label(Rect r, string text)
		{
			// A label drawn on a button without text names that button.
			if (r.Equals(lastButton)) { Shown[Shown.Count - 1] = Shown[Shown.Count - 1].Replace("\"\"", "\"" + text + "\""); lastButton.x = -1; }
			else Shown.Add("label " + text);
		}
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, text); }
		public static void Box(Rect r, string text) { if (text.Length > 0) Shown.Add("box " + text); }
		public static bool Button(Rect r, string text)
		{
			Shown.Add("button \"" + text + "\" at " + (int)(r.x + r.width / 2) + " " + (Screen.height - (int)(r.y + r.height / 2)));
			lastButton = text.Length == 0 ? r : new Rect(-1, -1, 0, 0);
			Vector3 m = Input.mousePosition;
			return released && r.Contains(m.x, Screen.height - m.y);
		}
	}

	public sealed class AudioClip : Object { }
	public sealed class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class AnimationState
	{
		public float speed = 1;
	}
	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		/// <summary>
		/// Any name gets a new state here, while Unity's indexer gives null for a name without a
		/// clip.
		/// </summary>
		public AnimationState this[string name] { get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; } }
		/// <summary>
		/// This always returns true, whereas Unity returns false when there is no such clip.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public void CrossFade(string name) { playing = name; }
	}

	public sealed class ParticleSystem : Component
	{
		public int maxParticles = 1000;
		public float startSize = 1, startSpeed = 5;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		/// <summary>
		/// withChildren is ignored, so no child systems are started, unlike Unity.
		/// </summary>
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { isPlaying = false; }
	}
	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
