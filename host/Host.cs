using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Registers the game's scenes, runs frames and turns the typed commands into input. The scenes are
/// built in plain code in the files beside this one: only the objects and inspector values the
/// scripts read, blank textures for art.
/// </summary>
public static partial class Host
{
	static Dictionary<FieldInfo, object> statics;

	/// <summary>Starts the game as a new process would: fresh statics, the scenes registered, the first scene loaded.</summary>
	public static void Start()
	{
		Engine.Reset();
		// The game's statics as a new process has them: taken at the first start, put back at every later one.
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(Game).Assembly.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> kv in statics) kv.Key.SetValue(null, kv.Value is Array a ? a.Clone() : kv.Value);
		Engine.AddScene("splash", Splash);
		Engine.AddScene("menu", Menu);
		Engine.AddScene("options", Options);
		Engine.AddScene("training", Training);
		Engine.AddScene("quickgame", QuickGame);
		Engine.AddScene("game", Match);
		Engine.AddScene("tournament", Tournament);
		Engine.AddScene("tabelle", Tabelle);
		Engine.AddScene("tabelleKO", TabelleKO);
		Engine.AddScene("manual", Manual);
		Engine.AddScene("instructions", Instructions);
		Engine.AddScene("remap", Remap);
		Engine.LoadScene("splash");
		Frame();
	}

	/// <summary>Carries out one typed command.</summary>
	public static void Command(string line)
	{
		string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		switch (p[0])
		{
			case "click":
				string target = line.Trim().Substring(6).Trim();
				GameObject go = GameObject.Find(target);
				// Unity sends mouse events only to an enabled collider.
				if (go == null || go.GetComponent<Collider>() is Collider c && !c.enabled) { Engine.Log("nothing to click named " + target); return; }
				foreach (string m in new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp", "OnMouseExit" })
				{
					if (go) go.SendMessage(m, SendMessageOptions.DontRequireReceiver);
					Frame();
				}
				Wait(0.2f);
				break;
			case "key":
				Input.SetKey(p[1], true);
				Wait(p.Length > 2 ? Number(p[2]) : 0.1f);
				Input.SetKey(p[1], false);
				Wait(0.1f);
				break;
			case "touch":
				Input.SetPointer(Number(p[1]), Number(p[2]), true);
				Wait(p.Length > 3 ? Number(p[3]) : 0.1f);
				Input.SetPointer(Number(p[1]), Number(p[2]), false);
				Wait(0.1f);
				break;
			case "wait": Wait(Number(p[1])); break;
			case "show": Engine.Log(Show()); break;
			case "quit": Application.Quit(); Wait(0.1f); break;
			default: Engine.Log("unknown command: " + p[0]); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs the game for the given seconds of real time.</summary>
	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds && !Engine.HasQuit; t += Engine.FrameStep) Frame();
	}
	static void Frame() { Engine.Frame(); }

	/// <summary>What the screen shows: the scene, every visible text with its object's name, GUI labels and buttons.</summary>
	public static string Show()
	{
		List<string> lines = new List<string> { "[" + Application.loadedLevelName + "]" };
		Texture[] flaggen = GameObject.Find("_FlaggenTexturen(Clone)")?.GetComponent<MenuGameVars>().Flaggen ?? new Texture[0];
		foreach (GameObject go in Engine.ActiveObjects())
		{
			string name = go.transform.parent == null ? go.name : go.transform.parent.name + "/" + go.name;
			TextMesh tm = go.GetComponent<TextMesh>();
			Renderer r = go.GetComponent<Renderer>();
			if (tm != null && go.name != "Text Shadow" && tm.text.Length > 0 && (r == null || r.enabled)) lines.Add(name + ": " + tm.text.Replace("\n", " / "));
			GUIText gt = go.GetComponent<GUIText>();
			if (gt != null && gt.enabled && gt.text.Length > 0) lines.Add(name + ": " + gt.text.Replace("\n", " / "));
			// A flag names its team; the flags' index is the team number.
			Texture flag = r != null && r.enabled ? r.material.mainTexture : go.GetComponent<GUITexture>() is GUITexture g && g.enabled ? g.texture : null;
			int team = flag == null ? -1 : Array.IndexOf(flaggen, flag);
			if (team > -1) lines.Add(name + ": " + Localization.Get(MenuGameVars.TeamNameABK[team]));
		}
		foreach (string s in GUI.Shown) lines.Add(s.Replace("\n", " / "));
		// The match's touch controls where they are now, scaled to the screen and flipped by the joystick option.
		if (GameObject.Find("JoystickMobile")?.GetComponent<JoystickTouchpadOwn>() is JoystickTouchpadOwn j && j.enabled)
		{
			void Control(string what, float x, float y) { lines.Add("control \"" + what + "\" at " + (int)x + " " + (int)y); }
			Rect k = j.JoystickPic.pixelInset;
			Control("stick", k.x + k.width / 2, k.y + k.height / 2);
			string[] names = { "pass", "shoot", "team info", "zoom", "pause" };
			for (int i = 0; i < 2; i++)
				if (j.FireButton[i].enabled) { k = j.FireButton[i].pixelInset; Control(names[i], k.x + k.width / 2, k.y + k.height / 2); }
			for (int i = 0; i < 3; i++) Control(names[i + 2], (j.FireButtonBlind[i].x + j.FireButtonBlind[i].z) / 2, (j.FireButtonBlind[i].y + j.FireButtonBlind[i].w) / 2);
		}
		return string.Join("\n", lines);
	}

	// Builders for the scenes.

	/// <summary>A new object, optionally under a parent, at a local position.</summary>
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	/// <summary>An object with a TextMesh (and its renderer) that shows the given text.</summary>
	public static TextMesh Text(string name, string text, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		TextMesh tm = Obj(name, parent, x, y, z).AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}
	/// <summary>A blank placeholder for missing art.</summary>
	public static Texture Blank() { return new Texture2D(1, 1); }
	public static Texture[] Blanks(int n) { Texture[] t = new Texture[n]; for (int i = 0; i < n; i++) t[i] = Blank(); return t; }
	public static Material[] Mats(int n) { Material[] m = new Material[n]; for (int i = 0; i < n; i++) m[i] = new Material(); return m; }
	/// <summary>A text file of data/ as a TextAsset.</summary>
	public static TextAsset Data(string file)
	{
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "data"))) dir = Path.GetDirectoryName(dir);
		return new TextAsset(File.ReadAllText(Path.Combine(dir, "data", file)));
	}

	/// <summary>
	/// A menu button: MenuButtonWithHoverEffects with its ImagePlane and TextPlane (the label), a
	/// collider, and the script T that the button activates.
	/// </summary>
	public static T Button<T>(string name, string label, GameObject parent = null, float x = 0, float y = 0) where T : Component
	{
		GameObject go = Obj(name, parent, x, y, 0);
		go.transform.localScale = new Vector3(8, 1.5f, 0.1f);
		go.AddComponent<Collider>();
		GameObject image = Obj("ImagePlane", go);
		image.AddComponent<Renderer>();
		TextMesh text = Text("TextPlane", label, go);
		MenuButtonWithHoverEffects b = go.AddComponent<MenuButtonWithHoverEffects>();
		b.ImagePlane = image;
		b.TextPlane = text.gameObject;
		b.matButtonNormal = new Material(); b.matButtonOver = new Material(); b.matButtonPressed = new Material(); b.matButtonDisabled = new Material();
		return go.AddComponent<T>();
	}
}
