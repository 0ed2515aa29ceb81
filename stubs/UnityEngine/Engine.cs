// Stand-in for the Unity engine: the player loop that the host drives (scenes, frames, messages,
// destroying and cloning), and Application, Time, Screen, PlayerPrefs and the settings holders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static List<(Object target, float when)> destroyQueue = new List<(Object, float)>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<string> sceneOrder = new List<string>();
		static List<MonoBehaviour> pendingAwake;
		static string pendingLevel;
		internal static bool quitting;

		/// <summary>Every object alive and active in the scene, in the order they were made.</summary>
		public static List<GameObject> ActiveObjects() { return objects.FindAll(go => go.activeInHierarchy); }

		/// <summary>Fixed step of one frame, in seconds.</summary>
		public static float FrameStep = 1f / 30f;
		/// <summary>Where a line for the user goes (scene loads, opened URLs, quitting).</summary>
		public static Action<string> Log = Console.WriteLine;
		/// <summary>True once Application.Quit went through.</summary>
		public static bool HasQuit { get; internal set; }

		public static void AddScene(string name, Action build) { if (!scenes.ContainsKey(name)) sceneOrder.Add(name); scenes[name] = build; }
		internal static bool HasScene(string name) { return scenes.ContainsKey(name); }
		internal static void RequestLoad(string name) { pendingLevel = name; }
		internal static string SceneName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : "#" + index; }

		/// <summary>Loads a scene now: destroys every object not kept on load, builds the scene, wakes its objects.</summary>
		public static void LoadScene(string name)
		{
			pendingLevel = null;
			Unload(false);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf(name);
			Log("scene: " + name);
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Log("scene " + name + " is missing"); return; }
			pendingAwake = new List<MonoBehaviour>();
			build();
			List<MonoBehaviour> wake = pendingAwake;
			pendingAwake = null;
			foreach (MonoBehaviour m in wake) Wake(m);
			// What the scene's Awakes destroyed is gone before the first Start, as in Unity.
			DestroyDue();
		}

		// Destroys the scene's objects and prefabs (and with all, those kept on load too), calling their OnDestroy.
		internal static void Unload(bool all)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && (object)go.transform.parent == null && (all || !go.keepOnLoad)) DestroyNow(go);
		}

		/// <summary>Forgets every object, scene and input: a fresh engine for the next start.</summary>
		public static void Reset()
		{
			objects.Clear(); scripts.Clear(); destroyQueue.Clear(); scenes.Clear(); sceneOrder.Clear();
			pendingLevel = null; quitting = false; HasQuit = false;
			Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); GUI.Reset();
		}

		/// <summary>Makes an object and its children a prefab: kept as a template, never alive in the scene.</summary>
		public static GameObject Prefab(GameObject go) { go.isPrefab = true; return go; }

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Time.Advance(FrameStep);
			Input.NextFrame();
			foreach (MonoBehaviour m in Running(false)) { m.started = true; Call(m, "Start", null); }
			foreach (MonoBehaviour m in Running(true)) Call(m, "Update", null);
			foreach (MonoBehaviour m in Running(true))
				foreach (IEnumerator r in m.routines.ToArray())
					if (!m.destroyed && !r.MoveNext()) m.routines.Remove(r);
			foreach (MonoBehaviour m in Running(true)) Call(m, "LateUpdate", null);
			GUI.Reset();
			// OnGUI runs once a frame here, unlike Unity, which calls it several times a frame, at
			// least once for layout and once for repaint.
			foreach (MonoBehaviour m in Running(true)) Call(m, "OnGUI", null);
			DestroyDue();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		// The enabled scripts on active objects that have had their Start (or not yet).
		static List<MonoBehaviour> Running(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (MonoBehaviour m in scripts.ToArray())
				if (!m.destroyed && m.awoken && m.started == started && m.enabled && m.gameObject.activeInHierarchy) list.Add(m);
			return list;
		}

		/// <summary>Sends a message to every running script, as Unity does for OnApplicationQuit.</summary>
		public static void Broadcast(string method)
		{
			foreach (MonoBehaviour m in scripts.ToArray()) if (!m.destroyed && m.gameObject.activeInHierarchy) Call(m, method, null);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null) return;
			scripts.Add(m);
			if (pendingAwake != null) pendingAwake.Add(m);
			else Wake(m);
		}
		static void Wake(MonoBehaviour m)
		{
			if (m.awoken || m.destroyed || !m.gameObject.activeInHierarchy) return;
			m.awoken = true;
			Call(m, "Awake", null);
		}
		internal static void AwakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour m) Wake(m);
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) AwakeTree(t.gameObject);
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool Call(MonoBehaviour m, string method, object value)
		{
			Type type = m.GetType();
			MethodInfo info;
			if (!methods.TryGetValue((type, method), out info))
			{
				for (Type t = type; info == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == method && mi.GetParameters().Length <= 1) { info = mi; break; }
				methods[(type, method)] = info;
			}
			if (info == null) return false;
			object result;
			try { result = info.Invoke(m, info.GetParameters().Length == 0 ? null : new object[] { value }); }
			// As in Unity, a script's exception is logged and the game goes on.
			catch (TargetInvocationException e) { Log("exception in " + type.Name + "." + method + ": " + e.InnerException); return true; }
			if (result is IEnumerator routine) m.StartCoroutine(routine);
			return true;
		}

		static void DestroyDue()
		{
			foreach (var d in destroyQueue.ToArray())
				if (d.when <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.target); }
		}
		internal static void Destroy(Object o, float delay)
		{
			if ((object)o == null) return;
			destroyQueue.Add((o, Time.time + delay));
		}
		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				objects.Remove(go);
				if ((object)go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (o is Component c)
			{
				c.owner.components.Remove(c);
				if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy", null);
				c.destroyed = true;
				scripts.Remove(c as MonoBehaviour);
			}
			else o.destroyed = true;
		}

		internal static bool IsOfTypeName(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}

		// Instantiate: copies an object tree with its components; references inside the tree point at the copy.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> copies = new List<Component>();
			GameObject copy = CloneTree(source, map, copies);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Component c in copies) Remap(c, map);
			foreach (Component c in copies) if (c is MonoBehaviour m) { scripts.Add(m); if (pendingAwake != null) pendingAwake.Add(m); }
			if (pendingAwake == null && copy.activeInHierarchy) AwakeTree(copy);
			return map[original];
		}
		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> copies)
		{
			GameObject go = new GameObject(source.name, false);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component cc = (Component)c.ShallowCopy();
				cc.owner = null;
				go.Attach(cc);
				if (cc is Transform t) { go.transform = t; t.children = new List<Transform>(); }
				if (cc is MonoBehaviour m) { m.awoken = false; m.started = false; m.routines = new List<IEnumerator>(); }
				map[c] = cc;
				copies.Add(cc);
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map, copies);
				cc.transform.parentTransform = go.transform;
				go.transform.children.Add(cc.transform);
			}
			go.transform.parentTransform = null;
			return go;
		}
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "parentTransform" || f.Name == "children") continue;
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
					else if (v is Array a)
					{
						Array b = (Array)a.Clone();
						if (b.Rank == 1)
							for (int i = 0; i < b.Length; i++)
								if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object te)) b.SetValue(te, i);
						f.SetValue(c, b);
					}
				}
		}
	}

	public static class Application
	{
		public static string productName = "Soccer";
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Only English or German, chosen from the start of the LANG variable. Unity reports the
		/// operating system's language and knows many more languages.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("de") ? SystemLanguage.German : SystemLanguage.English;
			}
		}
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
		public static bool CanStreamedLevelBeLoaded(string name) { return Engine.HasScene(name); }
		/// <summary>
		/// Only writes a log line, unlike Unity, which opens the address in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("open URL: " + url); }
		public static void CancelQuit() { Engine.quitting = false; }
		public static void Quit()
		{
			Engine.quitting = true;
			Engine.Broadcast("OnApplicationQuit");
			if (Engine.quitting) { Engine.HasQuit = true; Engine.Unload(true); Engine.Log("quit"); }
			else Engine.Log("quit cancelled");
		}
	}

	public enum SystemLanguage { English, German }

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1;
		static System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; clock.Restart(); }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		/// <summary>
		/// Holds only the current size, where Unity lists every full-screen mode the display
		/// supports.
		/// </summary>
		public static Resolution[] resolutions { get { return new[] { currentResolution }; } }
		public static void SetResolution(int w, int h, bool full) { width = Math.Abs(w); height = Math.Abs(h); fullScreen = full; }
	}

	public static class QualitySettings
	{
		static int level = 5;
		/// <summary>
		/// The applyExpensiveChanges flag is ignored here. Unity uses it to decide whether costly
		/// changes such as anti-aliasing are applied at once.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	/// <summary>Settings kept in a plain file (one "key\ttype\tvalue" a line) in Folder.</summary>
	public static class PlayerPrefs
	{
		/// <summary>The folder that holds the settings file; the host sets it.</summary>
		public static string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".soccer-prefs");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				string file = Path.Combine(Folder, "prefs.txt");
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t', 3);
						if (p.Length < 3) continue;
						values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture) : (object)p[2];
					}
				return values;
			}
		}
		/// <summary>
		/// Rewrites the whole file on every change, unlike Unity, which keeps changes in memory
		/// until PlayerPrefs.Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Folder);
			List<string> lines = new List<string>();
			foreach (var kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + (kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value));
			File.WriteAllLines(Path.Combine(Folder, "prefs.txt"), lines);
		}
		internal static void Reset() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { object v; return Values.TryGetValue(key, out v) && v is float f ? f : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		/// <summary>
		/// Line breaks become spaces here, since the file holds one entry per line; Unity stores
		/// the string unchanged.
		/// </summary>
		public static void SetString(string key, string value) { Set(key, value.Replace('\n', ' ')); }
	}
}
