/*
 * Builds MenuGameVars.Reso, a flat list of width/height pairs, and applies one of them.
 * GetResolution keeps the Screen.resolutions modes that pass the aspect and size filters, stores
 * them with a negated width to mark fullscreen, then appends window sizes stepped between
 * minWinSize and the native size. SetResolution must run after it: it picks an index from saved
 * prefs or from the defaults, calls Screen.SetResolution and sets a quality level. Awake sets the
 * static firstStart flag and destroys its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class GetResolutions : MonoBehaviour
{

	/// <summary>
	/// Smallest window size. Its width/height ratio shapes every generated window, and
	/// GetResolution overwrites it with minXIfNoWinRes and minYIfNoWinRes when the native screen
	/// cannot fit it plus the borders.
	/// </summary>
	public Vector2 minWinSize;
	/// <summary>
	/// The default is the defaultWindow-th entry of the wanted kind, counted back from the end of
	/// MenuGameVars.Reso, or the earliest such entry if fewer exist; values below 1 count as 1.
	/// </summary>
	public int defaultWindow;
	public bool defaultNoFS;
	public bool checkXForDefault = true;
	public Vector2 FsMinScreen;
	public bool FsFreeAspect;
	public bool FsAspect16x10;
	public bool FsAspect16x9;
	public bool FsAspect5x4;
	public bool FsAspect4x3;
	public bool FsAspect3x2;
	public bool FsNative = true;
	public bool FsNativeAspect = true;
	public int amountWindows = 3;
	/// <summary>
	/// A window wider than the native width minus borderX, or taller than the native height minus
	/// borderY, is dropped.
	/// </summary>
	public int borderX = 20;
	public int borderY = 70;
	public int minXIfNoWinRes = 640;
	public int minYIfNoWinRes = 480;
	[System.NonSerialized]
	public static bool firstStart;
	public bool TestSave;

	Resolution[] resolutions;
	void Awake ()
	{
		if (!firstStart) {
			bool SecondWay = true;
			firstStart = true;
			SecondWay = false;
			if (SecondWay) {
				GetResolution ();
				SetResolution ();
			}
		}
		Destroy (gameObject);
	}

	/// <summary>
	/// Reso is marked in place: a width of 0 drops a pair, and a negated width keeps it as
	/// fullscreen. Two window series are then built, the better one is kept, and all nonzero pairs
	/// are packed into MenuGameVars.Reso, fullscreen first.
	/// </summary>
	void GetResolution ()
	{
		int i;
		int NrResoFsSaved = 0;
		int NrWinSaved = 0;
		bool Save;
		Vector2 NativeRes;
		int[] Reso;
		Vector2 aspectMinWin;
		Resolution[] InfoResolutions = Screen.resolutions;
		NativeRes.x = InfoResolutions [InfoResolutions.Length - 1].width;
		NativeRes.y = InfoResolutions [InfoResolutions.Length - 1].height;
		aspectMinWin.x = minWinSize.x;
		aspectMinWin.x /= minWinSize.y;
		Reso = new int[InfoResolutions.Length * 2];
		for (i = 0; i < InfoResolutions.Length; i++) {
			Reso [i * 2] = InfoResolutions [i].width;
			Reso [i * 2 + 1] = InfoResolutions [i].height;
		}
		if (TestSave) {
			for (i = 0; i < Reso.Length/2; i++) {
				PlayerSecurePrefs.SetInt ("_Tmp_ResoX_" + i, Reso [i * 2]);
				PlayerSecurePrefs.SetInt ("_Tmp_ResoY_" + i, Reso [i * 2 + 1]);
			}
			for (i = 0; i < InfoResolutions.Length; i++) {
				PlayerSecurePrefs.SetInt ("_Org_ResoX_" + i, InfoResolutions [i].width);
				PlayerSecurePrefs.SetInt ("_Org_ResoY_" + i, InfoResolutions [i].height);
			}
		}
		// Filters stop at the first one that accepts, and ratios are tested exactly by
		// cross-multiplying. For example, 1920x1080 gives 1920*9 = 17280 = 1080*16, so it passes
		// the 16:9 test.
		for (i = 0; i < Reso.Length/2; i++) {
			Save = false;
			if (FsFreeAspect)
				Save = true;
			if (!Save && FsAspect16x10 && Reso [i * 2] * 10 == Reso [i * 2 + 1] * 16)
				Save = true;
			if (!Save && FsAspect16x9 && Reso [i * 2] * 9 == Reso [i * 2 + 1] * 16)
				Save = true;
			if (!Save && FsAspect5x4 && Reso [i * 2] * 4 == Reso [i * 2 + 1] * 5)
				Save = true;
			if (!Save && FsAspect4x3 && Reso [i * 2] * 3 == Reso [i * 2 + 1] * 4)
				Save = true;
			if (!Save && FsAspect3x2 && Reso [i * 2] * 2 == Reso [i * 2 + 1] * 3)
				Save = true;
			if (!Save && FsNative && Reso [i * 2] == NativeRes.x && Reso [i * 2 + 1] == NativeRes.y)
				Save = true;
			if (!Save && FsNativeAspect) {
				float Aspect2 = Reso [i * 2];
				Aspect2 /= Reso [i * 2 + 1];
				float Aspect1 = NativeRes.x;
				Aspect1 /= NativeRes.y;
				if (Mathf.Abs (Aspect2 - Aspect1) < 0.00001f)
					Save = true;
			}
			if (Save)
				if (Reso [i * 2] < FsMinScreen.x || Reso [i * 2 + 1] < FsMinScreen.y)
					Save = false;
			if (Save) {
				Reso [i * 2] = -Reso [i * 2];
				NrResoFsSaved++;
			} else
				Reso [i * 2] = 0;
		}
		float step = 0.95f;

		int[] ResoWinOtherArrayX = new int[amountWindows];
		int[] ResoWinOtherArrayY = new int[amountWindows];
		int[] ResoWinOtherArrayX2 = new int[amountWindows];
		int[] ResoWinOtherArrayY2 = new int[amountWindows];
		if (amountWindows > 0) {
			if (amountWindows < 2) {
				ResoWinOtherArrayX [0] = (int)minWinSize.x;
				ResoWinOtherArrayY [0] = (int)minWinSize.y;
				ResoWinOtherArrayX2 [0] = (int)minWinSize.x;
				ResoWinOtherArrayY2 [0] = (int)minWinSize.y;
			} else {
				if (NativeRes.x < (minWinSize.x + borderX) || NativeRes.y < (minWinSize.y + borderY)) {
					minWinSize.x = minXIfNoWinRes;
					minWinSize.y = minYIfNoWinRes;
					aspectMinWin.x = minWinSize.x;
					aspectMinWin.x /= minWinSize.y;
				}
				// Series one steps the width. With native 1920x1080, minWinSize 800x600, borderX
				// 20 and 3 windows, step is 1100/3 ≈ 366.7, giving 800x601, 1166x875 and
				// 1533x1150.
				step = NativeRes.x - minWinSize.x - borderX;
				step /= amountWindows;
				for (i = 0; i < amountWindows; i++) {
					ResoWinOtherArrayX [i] = (int)(minWinSize.x + step * i);
					ResoWinOtherArrayY [i] = (int)(ResoWinOtherArrayX [i] / aspectMinWin.x + 1);
				}
				// Series two steps the height instead. With the same numbers and borderY 70, step
				// is 410/3 ≈ 136.7, giving 800x600, 981x736 and 1164x873.
				step = NativeRes.y - minWinSize.y - borderY;
				step /= amountWindows;
				for (i = 0; i < amountWindows; i++) {
					ResoWinOtherArrayY2 [i] = (int)(minWinSize.y + step * i);
					ResoWinOtherArrayX2 [i] = (int)(ResoWinOtherArrayY2 [i] * aspectMinWin.x);
				}
			}
			//amount for save
			NrWinSaved = amountWindows;
			// A size that does not fit inside the borders gets width 0, which both the count and
			// the packing below treat as absent.
			for (i=0; i<amountWindows; i++) {
				if (ResoWinOtherArrayX [i] > (NativeRes.x - borderX) || ResoWinOtherArrayY [i] > (NativeRes.y - borderY)) {
					ResoWinOtherArrayX [i] = 0;
					NrWinSaved--;
				}
			}
			int NrWinSaved2 = amountWindows;
			for (i=0; i<amountWindows; i++) {
				if (ResoWinOtherArrayX2 [i] > (NativeRes.x - borderX) || ResoWinOtherArrayY2 [i] > (NativeRes.y - borderY)) {
					ResoWinOtherArrayX2 [i] = 0;
					NrWinSaved2--;
				}
			}
			// Series two wins if it keeps more sizes, or as many with a larger last width. In the
			// example, series one loses 1533x1150 to the 1010 height limit and keeps 2, while
			// series two keeps all 3.
			if (NrWinSaved2 > NrWinSaved || (NrWinSaved2==NrWinSaved && ResoWinOtherArrayX2[amountWindows-1]>ResoWinOtherArrayX[amountWindows-1])) {
				for (i=0; i<amountWindows; i++) {
					ResoWinOtherArrayX[i]=ResoWinOtherArrayX2[i];
					ResoWinOtherArrayY[i]=ResoWinOtherArrayY2[i];
				}
				NrWinSaved=NrWinSaved2;
			}
			if (NrWinSaved == 0) {
				ResoWinOtherArrayX [0] = minXIfNoWinRes;
				ResoWinOtherArrayY [0] = minYIfNoWinRes;
				NrWinSaved = 1;
			}
			amountWindows = NrWinSaved;
		}

		NrResoFsSaved = 0;
		for (i = 0; i < Reso.Length/2; i++)
			if (Reso [i * 2] != 0)
				NrResoFsSaved++;

     	MenuGameVars.Reso = new int[NrResoFsSaved*2+amountWindows*2];

		int PosInReso = 0;
		if (Reso.Length > 0) {
			for (i = 0; i < Reso.Length/2; i++)
				if (Reso[i * 2] != 0) {
					MenuGameVars.Reso [PosInReso * 2] = Reso [i * 2];
					MenuGameVars.Reso [PosInReso * 2 + 1] = Reso [i * 2 + 1];
					PosInReso++;
				}
		}

		if (ResoWinOtherArrayX.Length > 0) {
			for (i = 0; i < ResoWinOtherArrayX.Length; i++)
				if (ResoWinOtherArrayX [i] != 0) {
					MenuGameVars.Reso [PosInReso * 2] = ResoWinOtherArrayX [i];
					MenuGameVars.Reso [PosInReso * 2 + 1] = ResoWinOtherArrayY [i];
					PosInReso++;
				}
		}
		if (TestSave) {
			for (i = 0; i < MenuGameVars.Reso.Length/2; i++) {
				PlayerSecurePrefs.SetInt ("_ResoX_" + i, MenuGameVars.Reso [i * 2]);
				PlayerSecurePrefs.SetInt ("_ResoY_" + i, MenuGameVars.Reso [i * 2 + 1]);
			}
		}
	}

	/// <summary>
	/// A saved x,y pair is looked up only when the oSound pref exists, and the last match wins.
	/// Since fullscreen widths are stored negated, the saved x must carry the same sign.
	/// </summary>
	public void SetResolution ()
	{
		MenuGameVars.iReso = -1;
		int curres = defaultWindow;
		int minX = -1;
		int minY = -1;
		if (curres < 1)
			curres = 1;
		if (PlayerSecurePrefs.HasKey ("oSound")) {
			int savex = PlayerSecurePrefs.GetInt ("x");
			int savey = PlayerSecurePrefs.GetInt ("y");
			for (int i = 0; i < MenuGameVars.Reso.Length/2; i++) {
				if (MenuGameVars.Reso [i * 2] == savex && MenuGameVars.Reso [i * 2 + 1] == savey)
					MenuGameVars.iReso = i;
			}
		}
		if (MenuGameVars.iReso == -1)
			if (defaultNoFS) {
				// Walks back over windowed entries (positive width), lowering curres until it
				// reaches 0. With defaultWindow 2 and windowed entries at indices 5, 6 and 7,
				// iReso becomes 7, then 6.
				for (int i = MenuGameVars.Reso.Length/2-1; i >= 0; i--) {
					if (MenuGameVars.Reso [i * 2] > 0 && curres > 0) {
						curres--;
						if (curres >= 0)
							MenuGameVars.iReso = i;
					}
				}
				// Fallback when no entry of that kind exists: the last entry in forward order that
				// meets the size test wins.
				if (MenuGameVars.iReso == -1) {
					for (int i = 0; i < MenuGameVars.Reso.Length/2; i++) {
						if (MenuGameVars.Reso [i * 2] >= minWinSize.x && checkXForDefault && MenuGameVars.Reso [i * 2 + 1] <= Screen.height)
							MenuGameVars.iReso = i;
						if (MenuGameVars.Reso [i * 2 + 1] >= minWinSize.y && !checkXForDefault && MenuGameVars.Reso [i * 2] <= Screen.width)
							MenuGameVars.iReso = i;
					}
				}
			} else {
				for (int i = MenuGameVars.Reso.Length/2-1; i >= 0; i--) {
					if (MenuGameVars.Reso [i * 2] < 0 && curres > 0) {
						curres--;
						if (curres >= 0)
							MenuGameVars.iReso = i;
					}
				}
				if (MenuGameVars.iReso == -1) {
					for (int i = 0; i < MenuGameVars.Reso.Length/2; i++) {
						if (-MenuGameVars.Reso [i * 2] >= minWinSize.x && checkXForDefault && MenuGameVars.Reso [i * 2 + 1] <= Screen.height)
							MenuGameVars.iReso = i;
						if (MenuGameVars.Reso [i * 2 + 1] >= minWinSize.y && !checkXForDefault && -MenuGameVars.Reso [i * 2] <= Screen.width)
							MenuGameVars.iReso = i;
					}
				}
			}
		// A negative width is negated back and applied fullscreen; -1 falls back to a
		// minXIfNoWinRes by minYIfNoWinRes window.
		if (MenuGameVars.iReso == -1)
			Screen.SetResolution (minXIfNoWinRes, minYIfNoWinRes, false);
		else if (MenuGameVars.Reso [MenuGameVars.iReso * 2] < 0) {
			Screen.SetResolution (-MenuGameVars.Reso [(MenuGameVars.iReso) * 2], MenuGameVars.Reso [(MenuGameVars.iReso) * 2 + 1], true);
			Camera.main.ResetAspect ();
		} else
			Screen.SetResolution (MenuGameVars.Reso [(MenuGameVars.iReso) * 2], MenuGameVars.Reso [(MenuGameVars.iReso) * 2 + 1], false);

		// Mobile uses quality levels 0 to 2 and desktop uses 3 to 5 for the same iGraphics value;
		// any other value leaves the level unchanged.
		if (MenuGameVars.oMobile) {
			if (MenuGameVars.iGraphics == 0)
				QualitySettings.SetQualityLevel (0, true);
			if (MenuGameVars.iGraphics == 1)
				QualitySettings.SetQualityLevel (1, true);
			if (MenuGameVars.iGraphics == 2)
				QualitySettings.SetQualityLevel (2, true);

		} else {
			if (MenuGameVars.iGraphics == 0)
				QualitySettings.SetQualityLevel (3, true);
			if (MenuGameVars.iGraphics == 1)
				QualitySettings.SetQualityLevel (4, true);
			if (MenuGameVars.iGraphics == 2)
				QualitySettings.SetQualityLevel (5, true);
		}
	}
}
