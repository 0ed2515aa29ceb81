// Stand-in for the Unity engine: keyboard, mouse and touch input, fed by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>(), next = new HashSet<string>();
		static bool pointerHeld, pointerBefore, pointerNext;
		static Vector3 pointer, pointerPrevious;
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static string typed = "", typedNext = "";

		/// <summary>The host holds a key (Unity name: "escape", "left", "a" ...) from the next frame on, or lets it go.</summary>
		public static void SetKey(string key, bool down) { if (down) { next.Add(key); if (key.Length == 1) typedNext += key; } else next.Remove(key); }
		/// <summary>The host puts the mouse / one finger at a screen point (origin bottom left), pressed or not.</summary>
		public static void SetPointer(float x, float y, bool down) { pointer = new Vector3(x, y, 0); pointerNext = down; }

		internal static void NextFrame()
		{
			before = held; held = new HashSet<string>(next);
			pointerBefore = pointerHeld; pointerHeld = pointerNext;
			typed = typedNext; typedNext = "";
			Step("Horizontal", Dir("right", "d") - Dir("left", "a"));
			Step("Vertical", Dir("up", "w") - Dir("down", "s"));
			axes["Mouse X"] = (pointer.x - pointerPrevious.x) * 0.1f;
			pointerPrevious = pointer;
		}
		static float Dir(string a, string b) { return held.Contains(a) || held.Contains(b) ? 1 : 0; }
		static void Step(string axis, float target)
		{
			// Keyboard axes move toward their target at 3 units a second, as Unity's default sensitivity.
			float v; axes.TryGetValue(axis, out v);
			float d = 3 * Time.deltaTime;
			axes[axis] = Math.Abs(target - v) <= d ? target : v + Math.Sign(target - v) * d;
		}
		internal static void Reset()
		{
			held.Clear(); before.Clear(); next.Clear(); axes.Clear();
			pointerHeld = pointerBefore = pointerNext = false; typed = typedNext = "";
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyUp(string name) { return before.Contains(name) && !held.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { string n = key.ToString().ToLower(); return held.Contains(n) && !before.Contains(n); }
		public static bool anyKeyDown { get { foreach (string k in held) if (!before.Contains(k)) return true; return pointerHeld && !pointerBefore; } }
		public static string inputString { get { return typed; } }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// Unknown button names give false here. Unity throws an ArgumentException for a button
		/// that is not set up in its input settings.
		/// </summary>
		public static bool GetButton(string name)
		{
			switch (name)
			{
				case "Fire1": return pointerHeld || held.Contains("left ctrl");
				case "Fire2": return held.Contains("left alt");
				case "Fire3": return held.Contains("left shift");
				case "Fire4": return held.Contains("space");
			}
			return false;
		}
		public static Vector3 mousePosition { get { return pointer; } }
		/// <summary>
		/// The mouse or finger always counts as one touch here, unlike Unity, where the mouse gives
		/// no touches on desktop.
		/// </summary>
		public static int touchCount { get { return pointerHeld || pointerBefore ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Touch[] touches
		{
			get
			{
				if (touchCount == 0) return new Touch[0];
				TouchPhase phase = !pointerHeld ? TouchPhase.Ended : !pointerBefore ? TouchPhase.Began : TouchPhase.Moved;
				return new[] { new Touch { position = pointer, phase = phase } };
			}
		}
	}
}
