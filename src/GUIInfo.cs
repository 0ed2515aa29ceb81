/*
 * Lays out and animates an in-match HUD of GUITexture and GUIText elements: team flags and colour
 * bars, a direction arrow, two text lines, mobile tap hints and a minimap of players and ball.
 * Init has to run before Update does anything useful, because MakeRadar fills iStartX, iScrollOut,
 * factor and the offsets, and MakeFlags reads the fRadarSize that MakeRadar sets. Update slides
 * the five GUITeams elements and GUIAnzeige[0] sideways by the shared fVerschieb offset while
 * inOut is nonzero. It also maps world positions from Game onto the minimap each frame, and
 * MakeLeavePause toggles the same elements against Game.oPause.
 */
using UnityEngine;

[System.Serializable]
public class GUIInfo : MonoBehaviour
{
	public GUITexture[] GUITeams;
	public GUIText[] GUIAnzeige;
	public bool isActive;
	public GUITexture[] GUITapInfos;
	public Texture GUITapPauseD;
	public Texture[] TexArrow;
	public int[] FontSize;
	public GUITexture GUIFeld;
	public GUITexture[] GUIPlayer;
	public GUITexture GUIBall;
	/// <summary>
	/// Current sideways slide in pixels: 0 means fully shown and -iScrollOut means pushed fully off
	/// to the left.
	/// </summary>
	private float fVerschieb;
	/// <summary>
	/// Slide speed in pixels per second; its sign gives the direction and 0 means no slide is
	/// running.
	/// </summary>
	public int inOut;
	/// <summary>
	/// Resting x of GUITeams[0..4], with index 5 holding the x offset of GUIAnzeige[0]; Update adds
	/// fVerschieb to these.
	/// </summary>
	private int[] iStartX;
	/// <summary>
	/// Time.time before which Update holds the slide still, which gives the 4-second pause after
	/// sliding in.
	/// </summary>
	private float ShowTimer;
	private int i;
	private int iScrollOut;
	private float fSize;
	private int offsetX;
	private int offsetY;
	private Vector2 factor;
	/// <summary>
	/// Radar scale taken from the menu setting; -1 marks the radar as off, which the -0.5 checks in
	/// MakeFlags and MakeLeavePause rely on.
	/// </summary>
	private float fRadarSize;
	private GameObject flaggenTexturen;
	/// <summary>
	/// Keeps the three tap hints from being destroyed a second time.
	/// </summary>
	private bool oTapFingersAvailable = true;

	public virtual void Awake()
	{
		if(!MenuGameVars.oMobile)
		{
			GameObject.Destroy(GUITapInfos[0]);
			GameObject.Destroy(GUITapInfos[1]);
			GameObject.Destroy(GUITapInfos[2]);
			oTapFingersAvailable = false;
		}
		else
		{
			int j;
			if(MenuGameVars.iLanguage == 1)
				GUITapInfos[2].texture = GUITapPauseD;
			// Scale relative to a 480-pixel-high screen: a 960-pixel-high screen gives s = 2 and
			// doubles each hint's width and height.
			float s = Screen.height;
			s /= 480;
			for(j=0; j<3; j++)
			{
				Rect r = GUITapInfos[j].pixelInset;
				r.width = GUITapInfos[j].pixelInset.width * s;
				GUITapInfos[j].pixelInset = r;
				Rect o = GUITapInfos[j].pixelInset;
				o.height = GUITapInfos[j].pixelInset.height * s;
				GUITapInfos[j].pixelInset = o;
			}
			for(j=0; j<3; j++)
			{
				Rect w = GUITapInfos[j].pixelInset;
				// Puts each hint's top edge 10 pixels below its anchor.
				w.y = -GUITapInfos[j].pixelInset.height -10;
				GUITapInfos[j].pixelInset = w;
			}
		}
	}
	
	/// <summary>
	/// Acts only on mobile. Enabling shows hint 0 only outside training; disabling destroys all
	/// three hints instead of hiding them.
	/// </summary>
	public virtual void ActivateDeactivateTapInfo(bool makeActive)
	{
		if(MenuGameVars.oMobile)
		{
			if(makeActive)
			{
				if(!MenuGameVars.oTraining)
					GUITapInfos[0].enabled = true;
				GUITapInfos[1].enabled = true;
				GUITapInfos[2].enabled = true;
			}
			else
			{
				if(oTapFingersAvailable)
				{
					GameObject.Destroy(GUITapInfos[0]);
					GameObject.Destroy(GUITapInfos[1]);
					GameObject.Destroy(GUITapInfos[2]);
					oTapFingersAvailable = false;
				}
			}
		}
	}
	
	public virtual void MakeRadar()
	{
		int i=0;
		int screenSize=0;
		GUIBall.color = new Vector4(1,1,1,0.25f);
		GUIFeld.color = new Vector4(1,1,1,0.25f);
		// The screen-width bucket indexes FontSize and picks fSize: 0.75 below 700 pixels, 1 below
		// 1200, and 1.45 otherwise.
		if(Screen.width < 700)
			screenSize = 0;
		else
		{
			if(Screen.width < 1200)
				screenSize = 1;
			else
				screenSize = 2;
		}
		// The radar setting is stored per mode: index 0 for training, 2 for tournament, 1
		// otherwise. Values 0 to 3 map to off, 0.75, 1 and 1.5.
		if(MenuGameVars.oTraining)
			i = 0;
		else
		{
			if(MenuGameVars.oTurnier)
				i = 2;
			else
				i = 1;
		}
		if(MenuGameVars.iRadar[i] == 0)
			fRadarSize = -1f;
		if(MenuGameVars.iRadar[i] == 1)
			fRadarSize = 0.75f;
		if(MenuGameVars.iRadar[i] == 2)
			fRadarSize = 1f;
		if(MenuGameVars.iRadar[i] == 3)
			fRadarSize = 1.5f;
		if(screenSize == 0)
			fSize = 0.75f;
		else
		{
			if(screenSize == 1)
				fSize = 1f;
			else
				fSize = 1.45f;
		}
		i = 0;
		// Scales GUITeams 0 to 2 and hangs them from the anchor with a 2-pixel top margin.
		for(; i<3; i++)
		{
			Rect r = GUITeams[i].pixelInset;
			r.width = GUITeams[i].pixelInset.width * fSize;
			GUITeams[i].pixelInset = r;
			Rect p = GUITeams[i].pixelInset;
			p.height = GUITeams[i].pixelInset.height * fSize;
			GUITeams[i].pixelInset = p;
			Rect n = GUITeams[i].pixelInset;
			n.y = -GUITeams[i].pixelInset.height -2;
			GUITeams[i].pixelInset = n;
		}
		i=0;
		// Chains them left to right with 2-pixel gaps; a 40-wide element at x 0 puts the next one
		// at 42.
		for(; i<2; i++)
		{
			Rect k = GUITeams[i+1].pixelInset;
			k.x = GUITeams[i].pixelInset.x + GUITeams[i].pixelInset.width + 2;
			GUITeams[i+1].pixelInset = k;
		}
		i=3;
		// GUITeams 3 and 4 align with GUITeams 1 and 2 and straddle the bottom edge of the element
		// above them by half their own height.
		for(; i<5; i++)
		{
			Rect l = GUITeams[i].pixelInset;
			l.width = GUITeams[i].pixelInset.width * fSize;
			GUITeams[i].pixelInset = l;
			Rect q = GUITeams[i].pixelInset;
			q.height = GUITeams[i].pixelInset.height * fSize;
			GUITeams[i].pixelInset = q;
			Rect t = GUITeams[i].pixelInset;
			t.x = GUITeams[i-2].pixelInset.x;
			GUITeams[i].pixelInset = t;
			Rect z = GUITeams[i].pixelInset;
			z.y = -(GUITeams[i].pixelInset.height/2) + GUITeams[i-2].pixelInset.y;
			GUITeams[i].pixelInset = z;
		}
		i=0;
		for(; i<2; i++)
		{
			GUIAnzeige[i].fontSize = FontSize[screenSize];
			if(i == 0)
			{
				Color ac = GUIAnzeige[i].material.color;
				ac.a = 0.5f;
				GUIAnzeige[i].material.color = ac;
			}
			else
			{
				Color ae = GUIAnzeige[i].material.color;
				ae.a = 1;
				GUIAnzeige[i].material.color = ae;
			}
			Color ag = GUIAnzeige[i].material.color;
			ag.r = 1;
			GUIAnzeige[i].material.color = ag;
			Color ai = GUIAnzeige[i].material.color;
			ai.g = 1;
			GUIAnzeige[i].material.color = ai;
			Color ak = GUIAnzeige[i].material.color;
			ak.b = 0;
			GUIAnzeige[i].material.color = ak;
			Vector2 am = GUIAnzeige[i].pixelOffset;
			am.y = 3 * screenSize;
			GUIAnzeige[i].pixelOffset = am;
		}
		if(MenuGameVars.oMobile)
			GUIAnzeige[1].text = "";
		else
		{
			if(MenuGameVars.iLanguage == 1)
				GUIAnzeige[1].text = "ESC-Taste für PAUSE";
			else
				GUIAnzeige[1].text = "Press ESC for PAUSE";
		}
		// The right edge of the last flag plus 1 is both the distance the block slides and its
		// speed per second, so each slide takes about one second.
		iScrollOut = (int)(GUITeams[2].pixelInset.width + GUITeams[2].pixelInset.x+1);
		Vector2 o = GUIAnzeige[0].pixelOffset;
		o.x = iScrollOut+2;
		GUIAnzeige[0].pixelOffset = o;
		// Rest positions are captured after layout so Update can offset from them.
		iStartX = new int[6];
		i=0;
		for(; i<5; i++)
			iStartX[i] = (int)GUITeams[i].pixelInset.x;
		iStartX[5] = (int)GUIAnzeige[0].pixelOffset.x;
		inOut = 0;
		// The minimap is built only when a positive size was chosen and oTrainingElfmeter is
		// false.
		if(fRadarSize > 0 && !MenuGameVars.oTrainingElfmeter)
		{
            Vector2 screenFactor = new Vector2();
			screenFactor.x = Screen.width;
			// Only the height ratio scales the minimap, so it keeps its aspect ratio on any screen
			// shape.
			screenFactor.x = screenFactor.x / MenuGameVars.DefaultScreenX;
			screenFactor.y = Screen.height;
			screenFactor.y = screenFactor.y / MenuGameVars.DefaultScreenY;
			Rect e = GUIFeld.pixelInset;
			e.width = GUIFeld.pixelInset.width * (screenFactor.y * fRadarSize);
			GUIFeld.pixelInset = e;
			Rect f = GUIFeld.pixelInset;
			f.height = GUIFeld.pixelInset.height * (screenFactor.y * fRadarSize);
			GUIFeld.pixelInset = f;
			i=0;
			for(; i<22; i++)
			{
				Rect l = GUIPlayer[i].pixelInset;
				l.width = GUIPlayer[i].pixelInset.width * (screenFactor.y * fRadarSize);
				GUIPlayer[i].pixelInset = l;
				Rect n = GUIPlayer[i].pixelInset;
				n.height = GUIPlayer[i].pixelInset.height * (screenFactor.y * fRadarSize);
				GUIPlayer[i].pixelInset = n;
			}
			Rect y = GUIBall.pixelInset;
			y.width = GUIBall.pixelInset.width * (screenFactor.y * fRadarSize);
			GUIBall.pixelInset = y;
			Rect ab = GUIBall.pixelInset;
			ab.height = GUIBall.pixelInset.height * (screenFactor.y * fRadarSize);
			GUIBall.pixelInset = ab;
			Rect ad = GUIBall.pixelInset;
			// The ball and player icons start at x -10 until Update places them.
			ad.x = -10;
			GUIBall.pixelInset = ad;
			Rect af = GUIFeld.pixelInset;
			// The field hangs directly below the colour bar GUITeams[3].
			af.y = GUITeams[3].pixelInset.y - GUIFeld.pixelInset.height;
			GUIFeld.pixelInset = af;
			// Subtracting half an icon centres each icon on its mapped point.
			offsetX = (int)(GUIFeld.pixelInset.x - GUIPlayer[0].pixelInset.width/2);
			offsetY = (int)(GUIFeld.pixelInset.y - GUIPlayer[0].pixelInset.height/2);
			// Maps world coordinates from -vEcke to +vEcke onto the field. With vEcke.x = 50 and a
			// 200-pixel field, factor.x = 2, so world x 0 lands 100 pixels in, at the centre.
			factor.x = GUIFeld.pixelInset.width / Game.vEcke.x / 2;
			factor.y = GUIFeld.pixelInset.height / Game.vEcke.y / 2;
			i=0;
			for(; i<22; i++)
			{
				if(i < Game.iPlayersGesamt)
				{
					GUIPlayer[i].enabled = true;
					Rect k = GUIPlayer[i].pixelInset;
					k.x = -10;
					GUIPlayer[i].pixelInset = k;
				}
				else
					GUIPlayer[i].enabled = false;
				// The first 11 slots take colTeam[0] and the rest take colTeam[1].
				if(i < 11)
					GUIPlayer[i].color = Game.colTeam[0];
				else
					GUIPlayer[i].color = Game.colTeam[1];
			}
			GUIFeld.enabled = true;
			GUIBall.enabled = true;
		}
		else
		{
			GUIFeld.enabled = false;
			GUIBall.enabled = false;
			i=0;
			for(; i<22; i++)
				GUIPlayer[i].enabled = false;
		}
    }
	
	/// <summary>
	/// The order matters: MakeFlags reads the fRadarSize set in MakeRadar to hide the colour bars
	/// when the radar is off.
	/// </summary>
	public virtual void Init()
	{
		ShowHide();
		MakeDirectionArrow();
		ActivateDeactivateTapInfo(true);
		MakeRadar();
		MakeFlags();
	}
	
	/// <summary>
	/// Only dims GUIAnzeige[1] to half alpha; no timer is set here.
	/// </summary>
	public virtual void StartShowTimer()
	{
        Color ah = GUIAnzeige[1].material.color;
        ah.a = 0.5f;
        GUIAnzeige[1].material.color = ah;
    }
	
	public virtual void ShowHide()
    {
		int i;
		for(i=0;i<5;i++)
        	GUITeams[i].enabled = !MenuGameVars.oTraining;
        for(i=0; i<2; i++)
        	GUIAnzeige[i].enabled = !MenuGameVars.oTraining;
        // GUIAnzeige[1] stays visible even in training.
        GUIAnzeige[1].enabled = true;
    }
	
	public virtual void MakeLeavePause()
	{
		int a;
		if(!MenuGameVars.oTraining)
		{
			for(a=0; a<5; a++)
				GUITeams[a].enabled = !Game.oPause;
			for(a=0; a<2; a++)
				GUIAnzeige[a].enabled = !Game.oPause;
			// With the radar off, the colour bars stay hidden even when leaving pause.
			if(fRadarSize < -0.5f)
			{
				GUITeams[3].enabled = false;
				GUITeams[4].enabled = false;
			}
		}
		else
			GUIAnzeige[1].enabled = !Game.oPause;
		// Icons past iPlayersGesamt are not touched, so they stay disabled.
		if(fRadarSize > 0 && !MenuGameVars.oTrainingElfmeter)
		{
			GUIFeld.enabled = !Game.oPause;
			GUIBall.enabled = !Game.oPause;
			for(a=0; a<Game.iPlayersGesamt; a++)
				GUIPlayer[a].enabled = !Game.oPause;
		}
	}
	
	public virtual void MakeFlags()
	{
		// Requires an object with exactly this name that carries a MenuGameVars component.
		flaggenTexturen = GameObject.Find("_FlaggenTexturen(Clone)");
		int i;
		// Index of the user's team: GUITeams[1] and bar 3 show it, and GUITeams[2] and bar 4 show
		// the other team.
		if(Game.oPlayerHome)
			i = 0;
		else
			i = 1;
		GUITeams[1].texture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[Game.iPlayingTeamsGame[i]];
		GUITeams[2].texture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[Game.iPlayingTeamsGame[1-i]];
		GUITeams[3].color = Game.colTeam[i];
		GUITeams[4].color = Game.colTeam[1-i];
		Color ac = GUITeams[3].color;
		ac.a = 0.5f;
		GUITeams[3].color = ac;
		Color ae = GUITeams[4].color;
		ae.a = 0.5f;
		GUITeams[4].color = ae;
		if(fRadarSize < -0.5f)
		{
			GUITeams[3].enabled = false;
			GUITeams[4].enabled = false;
		}
	}
	
	public virtual void MakeDirectionArrow()
	{
		if(Game.oIsPlayer)
		{
			// TexArrow 0 or 1 follows the player's direction; 2 is used when Game.oIsPlayer is
			// false.
			if(Game.iPlayerDirectionUp == 1)
				GUITeams[0].texture = TexArrow[1];
			else
				GUITeams[0].texture = TexArrow[0];
		}
		else
			GUITeams[0].texture = TexArrow[2];
	}
	
	public virtual void Update()
	{
		int a;
		if(inOut != 0 && !MenuGameVars.oTraining)
		{
			// While ShowTimer lies in the future the offset holds still.
			if(ShowTimer < Time.time)
            	fVerschieb = fVerschieb + Time.deltaTime * inOut;
			// A slide in has finished: clamp at 0 and queue the slide back out, starting after 4
			// seconds.
			if(inOut > 0 && fVerschieb > 0)
			{
				fVerschieb = 0;
				inOut = -iScrollOut;
				ShowTimer = Time.time + 4;
			}
			// A slide out has finished: clamp fully off and stop.
			if(inOut < 0 && fVerschieb < -iScrollOut)
			{
				fVerschieb = -iScrollOut;
				inOut = 0;
			}
			for(i=0;i<5;i++)
			{
				Rect d = GUITeams[i].pixelInset;
				d.x = iStartX[i] + fVerschieb;
				GUITeams[i].pixelInset = d;
			}
		    Vector2 g = GUIAnzeige[0].pixelOffset;
		    g.x = iStartX[5] + fVerschieb;
		    GUIAnzeige[0].pixelOffset = g;
		}
		// World x and z map to screen x and y through factor and the offsets set in MakeRadar.
		if(fRadarSize > 0)
		{
			for(a=0; a<Game.iPlayersGesamt; a++)
			{
				Rect k = GUIPlayer[a].pixelInset;
				k.x = (Game.Players[a].transform.position.x + Game.vEcke.x) * factor.x + offsetX;
				GUIPlayer[a].pixelInset = k;
				Rect j = GUIPlayer[a].pixelInset;
				j.y = (Game.Players[a].transform.position.z + Game.vEcke.y) * factor.y + offsetY;
				GUIPlayer[a].pixelInset = j;
			}
			Rect o = GUIBall.pixelInset;
			o.x = (Game.BallPos.x + Game.vEcke.x) * factor.x + offsetX;
			GUIBall.pixelInset = o;
			Rect p = GUIBall.pixelInset;
			p.y = (Game.BallPos.z + Game.vEcke.y) * factor.y + offsetY;
			GUIBall.pixelInset = p;
		}
    }
	
	public virtual void StartSlidingInfo()
	{
		// Ignored while a slide is running. More than 20 pixels off slides in, otherwise it slides
		// out; fVerschieb starts at 0, so the first call slides out. Setting ShowTimer to 0 lets
		// it move at once.
		if(inOut == 0)
		{
			if(fVerschieb < -20)
				inOut = iScrollOut;
			else
				inOut = -iScrollOut;
			ShowTimer = 0;
		}
	}
	
	public virtual void Main()
	{
	}
}
