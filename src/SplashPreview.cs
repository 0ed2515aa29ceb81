using UnityEngine;
using System;

[Serializable]
public class SplashPreview : MonoBehaviour {

	public bool PreviewText;
	public int ScreenX = 640;
	public int ScreenY = 480;
	public bool NoOwnScreenRes;
	public int CalcScreenX = 640;
	public int CalcScreenY = 480;
	public bool ResetScreenQuit;
	public float SecsToEndButton = 3.5f;
	public float SecsToStartButton = 1.5f;
	public GUIStyle textStyle;
	public GUIStyle textStyleCenter;
	public GUIStyle textStyleButton;
	public string SceneDemo;
	public GUITexture Background;
	public string DemoSplashScreen;
	float factor;
	float[] f = new float[15];
	float[] fs = new float[3];
	Vector2 factorDef;
	Vector2 fOffset;
	int SceenXTemp = -1;
	int SceenYTemp = -1;
	string sText;
	bool oLang = false;
	bool mobile = false,
	web = false;
	
	public virtual void Awake() {
		mobile = false;
		web = false;
#if UNITY_IPHONE || UNITY_ANDROID || UNITY_WP8
		mobile = true;
#endif
		if (Application.systemLanguage.ToString() == "German")
			oLang = true;
		else
			oLang = false;
		#if UNITY_WEBPLAYER
		web = true;
		#endif
		if (!Application.CanStreamedLevelBeLoaded(DemoSplashScreen))
			DemoSplashScreen = string.Empty;
		if (mobile)
			Cursor.visible = false;
		else
			Cursor.visible = true;
        // Set Res
		if (!NoOwnScreenRes && !web)
	        if (mobile)
	            Screen.SetResolution(Screen.width, Screen.height, true);
	        else
	            if (Screen.currentResolution.width < (ScreenX+10) || Screen.currentResolution.height < (ScreenY+30))
	                Screen.SetResolution(CalcScreenX, CalcScreenY, false);
	            else 
	                Screen.SetResolution(ScreenX, ScreenY, false);
		if (!NoOwnScreenRes && ResetScreenQuit && RegisterVars.ResetScreenX == 0 && RegisterVars.ResetScreenY == 0) {
			RegisterVars.ResetScreenX = ScreenX;
			RegisterVars.ResetScreenY = ScreenY;
		}
		if (RegisterVars.DemoSplashScreen.Length == 0)
			RegisterVars.DemoSplashScreen = DemoSplashScreen;
		Time.timeScale = 1;
		fs[0] = textStyleCenter.fontSize;
		fs[1] = textStyle.fontSize;
		fs[2] = textStyleButton.fontSize;
		if (oLang)
			if (PreviewText)
				sText = "Diese Preview befindet sich in Arbeit und ist noch nicht fertig!\nIn der vorliegenden Version ist das Verhalten der KI-Spieler noch\nnicht ganz ausgrereift.\n\nDiese Version dient in erster Linie dazu, Ungereimtheiten und Fehler\nzu finden. Sie soll einen Einblick geben, wie das fertige Spiel später\naussehen wird.\n\nSollten Sie Fehler finden oder Verbesserungsvorschläge haben,\nwürde ich mich über eine Nachricht freuen.\n\nIch wünsche Ihnen viel Spaß mit dieser Preview.";
			else
				sText = "Die teilweise eingeschränkte Demo soll Ihnen die Möglichkeit geben,\nsich einen Überblick über den Umfang und die Leistung des Spiels\nmachen zu können.\n\nIm Gegensatz zur uneingeschränkten Vollversion wird in der Demo\nlediglich das erste Tor gezählt. Das Spiel wird zwar fortgesetzt, aber\nalle weiteren Tore werden ignoriert.\n\nDadurch können Sie das komplette Spiel intensiv testen!\n\nIch hoffe, Sie haben Spaß an " + Application.productName + " und seinem unkomplizierten\nSpielablauf. Wenn Ihnen die Demo gefällt, würde ich mich freuen,\nwenn Sie das Spiel kaufen würden.";
		else
			if (PreviewText)
				sText = "This preview is a work in progress and not finished yet!\nIn this version the behaviour of the AI players is not\nquite mature yet.\n\nThis version is mainly meant to find inconsistencies and bugs.\nIt should give an idea of what the finished game\nwill look like.\n\nIf you find bugs or have suggestions for improvement,\nI would be glad to hear from you.\n\nI hope you enjoy this preview.";
			else
				sText = "The partially restricted demo should give you the opportunity to\nhave a look at the complexity and the power of the game.\n\nUnlike the unrestricted full version, only the first goal is scored.\nThe game will continue but all other goals will be ignored.\n\nThis allows you to test the complete game intensely!\n\n...\n\nI hope you have fun with " + Application.productName + " and its uncomplicated gameplay.\n\nIf you like the demo, buy the full-version, please.";
		
	}
	
	public virtual void Start () {
		SecsToEndButton += Time.time;
		SecsToStartButton += Time.time;
		Recalculate();
	}
	
	public virtual void Update () {
		if (SceenXTemp != Screen.width ||  SceenYTemp != Screen.height)
			Recalculate();
	}
	
	public virtual void Recalculate() {
		SceenXTemp = Screen.width;
		SceenYTemp = Screen.height;
		factorDef.x = Screen.width;
		factorDef.x /= Screen.height;
		factorDef.y = CalcScreenX;
		factorDef.y /= CalcScreenY;
		fOffset = new Vector2(0, 0);
		if (factorDef.x >= factorDef.y) {
			factor = Screen.height;
			factor /= CalcScreenY;
			fOffset.x = Screen.width;
			fOffset.x -= (CalcScreenX * factor);
			fOffset.x /= 2;
		} else {
			factor = Screen.width;
			factor /= CalcScreenX;
			fOffset.y = Screen.height;
			fOffset.y -= (CalcScreenY * factor);
			fOffset.y /= 2;
		}
		f[0] = 2; // boxstart
		f[1] = 3;
		f[2] = 636; // boxEnd
		f[3] = 46;
		f[4] = 220; // Quit
		f[5] = 40; // boxstart
		f[6] = 80;
		f[7] = 560; // boxEnd
		f[8] = 300;
		f[9] = 42; // boxstart
		f[10] = 82;
		f[11] = 556; // boxEnd
		f[12] = 276;
		f[13] = 390; // buttons
		f[14] = 380;
		for (int i=0; i<15; i++)
			f[i] = f[i] * factor;
		textStyleCenter.fontSize = (int)(fs[0] * factor);
		textStyle.fontSize = (int)(fs[1] * factor);
		textStyleButton.fontSize = (int)(fs[2] * factor);
		if (Background) {
			Rect inset = Background.pixelInset;
			inset.width = Screen.width;
			Background.pixelInset = inset;
			inset = Background.pixelInset;
			inset.height = Screen.height;
			Background.pixelInset = inset;
		}

	}
	
    public virtual void OnGUI ()
    {
		GUI.Box(new Rect(f[0] + fOffset.x, f[1] + fOffset.y, f[2], f[3]), string.Empty);
		if (oLang) {
			if (PreviewText)
				GUI.Label(new Rect(0, f[1] + fOffset.y, Screen.width, f[3]), "Danke, dass Sie " + Application.productName + " testen", textStyleCenter);
			else
				GUI.Label(new Rect(0, f[1] + fOffset.y, Screen.width, f[3]), "Danke, dass Sie " + Application.productName + " spielen", textStyleCenter);
		} else {
			if (PreviewText)
				GUI.Label(new Rect(0, f[1] + fOffset.y, Screen.width, f[3]), "Thank you for testing " + Application.productName, textStyleCenter);
			else
				GUI.Label(new Rect(0, f[1] + fOffset.y, Screen.width, f[3]), "Thank you for playing " + Application.productName, textStyleCenter);
		}
		GUI.Box(new Rect(f[5] + fOffset.x, f[6] + fOffset.y, f[7], f[8]), string.Empty);
		GUI.Label(new Rect(f[9] + fOffset.x, f[10] + fOffset.y, f[11], f[12]), sText, textStyle);
		
		if (oLang) {
			if (SecsToEndButton < Time.time) {
				if (GUI.Button(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), string.Empty))
					Application.Quit();
				GUI.Label(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), "Beenden", textStyleButton);
			} else {
				GUI.Label(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), "Beenden", textStyleButton);
				GUI.Box(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), string.Empty);
			}
			if (SecsToStartButton < Time.time) {
				if (GUI.Button(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), string.Empty))
					Application.LoadLevel(SceneDemo);
				if (PreviewText)
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), Application.productName + " Preview spielen", textStyleButton);
				else
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), Application.productName + " Demo spielen", textStyleButton);
			} else {
				if (PreviewText)
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), Application.productName + " Preview spielen", textStyleButton);
				else
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), Application.productName + " Demo spielen", textStyleButton);
				GUI.Box(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), string.Empty);
			}
		} else {
			if (SecsToEndButton < Time.time) {
				if (GUI.Button(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), string.Empty))
					Application.Quit();
				GUI.Label(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), "Quit", textStyleButton);
			} else {
				GUI.Label(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), "Quit", textStyleButton);
				GUI.Box(new Rect(f[14] + fOffset.x, f[13] + fOffset.y, f[4], f[5]), string.Empty);
			}
			if (SecsToStartButton < Time.time) {
				if (GUI.Button(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), string.Empty))
					Application.LoadLevel(SceneDemo);
				if (PreviewText)
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), "Play " + Application.productName + " preview", textStyleButton);
				else
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), "Play " + Application.productName + " demo", textStyleButton);
			} else {
				if (PreviewText)
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), "Play " + Application.productName + " preview", textStyleButton);
				else
					GUI.Label(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), "Play " + Application.productName + " demo", textStyleButton);
				GUI.Box(new Rect(f[5] + fOffset.x, f[13] + fOffset.y, f[8], f[5]), string.Empty);
			}
		}
	}
	
	public virtual void OnApplicationQuit () {
		if (!mobile && !web)
			if (SecsToEndButton > Time.time)
				Application.CancelQuit();
			else
				if (DemoSplashScreen.Length > 0) {
					Application.CancelQuit();
					Application.LoadLevel(DemoSplashScreen);
				}
	}
}
