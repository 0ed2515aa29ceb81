/*
 * Sets up a match: the Game component keeps most match state in static fields so other scripts can
 * read and write them without a reference, plus private per-instance values for reactions,
 * tackling and goalies. Awake restores normal time and clears the pause flag. Init then applies
 * the menu settings for graphics, sound and player size, resets per-match flags, and calls
 * LoadTactics, InstantiatePlayers and PrepareGame in that order. Once per process it also adjusts
 * the static goal bounds by the ball radius.
 */
using UnityEngine;
using System;

[Serializable]
public partial class Game : MonoBehaviour

{
[NonSerialized]
public static float pidh = (Mathf.PI / 180f);

	// playing a game:
	[NonSerialized]
	public static float							fAngleToGoal;
	[NonSerialized]
	public static float							fAnglePlayerToGoal;
	[NonSerialized]
	public static int 							JoystickDegrees;
	[NonSerialized]
	public static bool							[]FireButtonTouched;
	[NonSerialized]
	public static float							[]FireButtonHoldTime;
	[NonSerialized]
	public static bool							[]FireButtonBlindTouched;
	[NonSerialized]
	public static float							[]FireButtonBlindHoldTime;

	private bool								regularOver;

	[NonSerialized]
	public static float							timeDeltaTime;
	[NonSerialized]
	public static float							fActionTimer;
	private int								temp;
	/// <summary>
	/// Like the other two-element private arrays here, this has the same length as the public
	/// two-element arrays such as Spielstand and iPlayingTeamsGame.
	/// </summary>
	private float							[] reactionTime = new float[2];
	private float							[] reactionTimeTEMP = new float[2];
	private int								[] iMoveToBall = new int[2];
	private int								[] iMoveToBallDefender = new int[2];
	private float							[] reactionTimeGoalie = new float[2];
	private float							[] reactionTimeTEMPGoalie = new float[2];
	private float							reactionTimeOpp;
	[NonSerialized]
	public static int 							iBallAction;
	[NonSerialized]
	public static Vector2							fBallPosAus;
	[NonSerialized]
	public static Vector2							fBallPosFoul;
	[NonSerialized]
	public static int							iAction;
	[NonSerialized]
	public static bool							bSubAction;
	[NonSerialized]
	public static GameObject						[]Players;
	[NonSerialized]
	public static Transform							[]PlayersFuss;
	private int								[] iActionPlayerVerfolgungTackling = new int[2];
	private bool							iActionOwnTeam;
	[NonSerialized]
	public static Vector3							BallPos;
	[NonSerialized]
	public static Vector2							[,] Strategy;
	private Quaternion						rotation;
	/// <summary>
	/// These three start at -1, which can never be a valid array index.
	/// </summary>
	private int								iPlayerLeaves = -1;
	private int								iPlayerDidFoul = -1;
	private int								iFoulArt = -1;
	private float							fExtraTime;
	private int								iTacklingPlayer;
	[NonSerialized]
	public static int							BallFeldPos;
	[NonSerialized]
	public static int							BallFeldPosTarget;
	[NonSerialized]
	public static bool							oBallShotNotDopsed;
	[NonSerialized]
	public static bool							oHardShot;
	[NonSerialized]
	public static int							iGoalShotForDucking;
	[NonSerialized]
	public static int 							iZweiteHalbzeitExtraTimePenalty;
	[NonSerialized]
	public static bool 							oAnstossTeamEins;
	[NonSerialized]
	public static bool 							oTeamOneGoal;

	[NonSerialized]
	public static bool							oIsPlayer;
	[NonSerialized]
	public static int							iPlayerDirectionUp;
	[NonSerialized]
	public static bool							oPlayerHome;
	[NonSerialized]
	public static int							iPlayersGesamt;
	[NonSerialized]
	public static int							iTeamJubel;
	private bool							oOffsideGame;
	private bool							oPenaltyGame;
	private bool							oEasyTrikot;
	private int								iPlayDirection;

	[NonSerialized]
	public static bool 							oSlowDownToShoot;
	[NonSerialized]
	public static bool							oAllowFlanke;
	[NonSerialized]
	public static bool							oAllowEasyGoal;
	[NonSerialized]
	public static bool							oShowFlanke;
	[NonSerialized]
	public static bool							oShowEasyGoal;
	[NonSerialized]
	public static bool							oEasyFlankePossible;
	[NonSerialized]
	public static bool							oEasyGoalPossible;
	[NonSerialized]
	public static bool							oEasyGoalIsFlying;
	[NonSerialized]
	public static bool							oPrepareKickBall;
	[NonSerialized]
	public static int							iExtraWait;
	
	[NonSerialized]
	public static bool 							oElferShootStartOwn;
	[NonSerialized]
	public static int 							iActionPlayerExtra;
	[NonSerialized]
	public static int 							iTempCounter;
	
	private int								Zeitraffer = 18;
	private float							fDistToGoal;
	private int								iElfmeterAblauf = -1;
	
	[NonSerialized]
	public static Vector2							vAus = new Vector2(33.53f, 52.09f);
	[NonSerialized]
	public static Vector2							vEcke = new Vector2(32.6f, 51.22f);
	[NonSerialized]
	public static Vector3							vGoalInnen = new Vector3(4.4f, 3.804f, 54.8f);
	[NonSerialized]
	public static Vector3							vGoalAussen = new Vector3(4.65f, 4.08f, 55.05f);
	[NonSerialized]
	public static Vector2							vTorRaum = new Vector2(8.773f, 46.793f);
	[NonSerialized]
	public static Vector2							vStrafRaum = new Vector2(19.21f, 36.08f);
	[NonSerialized]
	public static Vector2							vAbstoss = new Vector2(7.273f, 47.793f);
	[NonSerialized]
	public static float							vTorTiefe = 55.0f;
	[NonSerialized]
	public static float							fBallRadius = 0.50f;
	[NonSerialized]
	public static float							vElfer = 41.77f;
	[NonSerialized]
	public static float							vFlanke = 38.55f;
	[NonSerialized]
	public static float							fGoalieTorabstand = 1.1f;
	[NonSerialized]
	public static float							fTowartGibtBallFreiBei;
	[NonSerialized]
	public static bool							oPause;
	[NonSerialized]
	public static float							EinwurfTimer;
	[NonSerialized]
	public static float							fAbweichungGoalieXAfterTouch;
	[NonSerialized]
	public static float							fTacklePause;
	
	[NonSerialized]
	public static Vector3							ShootPos;
	[NonSerialized]
	public static float							ShootTime;
	[NonSerialized]
	public static int							ShootPlayer;

	[NonSerialized]
	public static float							SpielzeitStart = -0.5f;
	
	[NonSerialized]
	public static int[]							iPlayingTeamsGame = new int[2];
	
	/// <summary>
	/// Globals:
	/// </summary>
	[NonSerialized]
	public static int[]							iTeamStaerke = new int[2];
	[NonSerialized]
	public static int[]							iTacTic = new int[2];
	[NonSerialized]
	public static int[]							iTacTicOffset = new int[2];
	[NonSerialized]
	public static bool[]							oDefend = new bool[2];
	[NonSerialized]
	public static int[]							Spielstand = new int[2];
	private int[]							TeamStarkInGame = new int[2];
	/// <summary>
	/// Starts at -1, which can never be a valid index into Players.
	/// </summary>
	[NonSerialized]
	public static int							ballIsAttachedAtPlayer = -1;
	[NonSerialized]
	public static int							iPlayerLastTouchedBall = -1;
	[NonSerialized]
	public static int[]							iPlayerAnspielbar = new int[2];
	[NonSerialized]
	public static int[]							iPlayerSteuerbar = new int[2];
	[NonSerialized]
	public static int							iPassInLauf = -1;
	[NonSerialized]
	public static float 							iGoalieSpeed;
	[NonSerialized]
	public static bool							[] oPlayerInAbseits = new bool[22];
	[NonSerialized]
	public static Vector4							[] colTeam = new Vector4[2];
	[NonSerialized]
	public static float							fPlayerSize = 1f;
	[NonSerialized]
	public static float							fShootballGoalieX = -999.8f;
	[NonSerialized]
	public static float							fTorlienienX = -999.8f;
	[NonSerialized]
	public static float							fEasyGoalAim = -999f;
	[NonSerialized]
	public static float							[] iTacklingPlayerBallAbgenommen = new float[22];

	/// <summary>
	/// Goalie Globals
	/// </summary>
	private float							[] fGoalieRangeBody = new float[2];
	private float							[] fGoalieRangeHand = new float[2];
	private float							[] fGoalieRangeFoot = new float[2];
	private float							[] fGoalieRangeFootElfer = new float[2];

	private int								iDrawTemp;
	private float							ZukunftsPosXAus;
	private bool							ZukunftsPosUbertritt;
	public GameObject						PreviewGoalShot;
	public Transform						BallPosZukunft;
	private float							fAbstandGefahr;
	private float							OppGoalZielXBereich;
	public GameObject						PrefabPlayer;
	public Transform						[]Mauer;
	public Transform						AbschussPosition;
	public Transform						BallAuftreffPunkt;
	private bool							[] oTacklingImGange = new bool[2];
	private int								iLevel = 0;
	private int								iSpeedFactor;
	public Material							[] PlayerMatHair;
	public Material							[] PlayerMatTrikot;
	public Texture							[] PlayerTexTrikotGoalie;
	public Texture							[] PlayerTexTrikot;
	public Texture							[] PlayerTexTrikotErsatz;
	public Texture							[] PlayerTexTrikotSimple;
	[NonSerialized]
	public static float							fNextTackling = -1;

	private float							GetBallDistAbandon = 1.5f;
	private float							GetBallDistTackle = 2.5f;

	private float							[] fHaltbar = new float[2];
	private int								[] iMaxPassDistance = new int[2];

	public TextAsset						Tactics;
	public GUIText							[] GUIs;
	public Transform						PlayerSteuerbar;
	public Transform						PlayerAnspielbar;
	public Transform						BallPositionMarker;
	public ParticleSystem					ParticleAfterTouch;
	public ParticleSystem					ParticleAfterTouchMini;
	public ParticleEmitter					ParticleBallSmoke;
	public Transform						TransformDummy;
	public AudioClip 						SoundAfterTouch;
	public AudioClip 						PfiffKurz;
	public AudioClip 						PfiffLang;
	public AudioClip 						SoundTor;
	public AudioClip 						SoundFoul;
	public AudioClip 						SoundFoulMini;
	public AudioClip 						SoundBall;
	public AudioClip 						SoundEinwurf;
	public AudioClip 						SoundBallTor;
	public AudioClip 						SoundTorwartAbPrall;
	private int								iPlayerRegulateCamera;
	public GameObject						MenuInGame;
	private GameObject						MenuInGameDummy;
	public Texture							BallTexturFinal;
	public Renderer							BallRenderer;
	[NonSerialized]
	public static bool							oEndGameChecked;
	[NonSerialized]
	public static float							reactionTimeTEMPOpp;
	[NonSerialized]
	public static bool							goodGraphics;
	[NonSerialized]
	public static int							iSwitchTextureMobile = -1;

	public virtual void Awake()
	{
		// Static state and the global time scale persist across scene loads. Resetting both here
		// keeps a match from starting frozen or paused when the previous scene left timeScale at 0
		// or oPause set.
		Time.timeScale = 1;
		oPause = false;
		// On PC an object named exactly "PCCursor(Clone)" must exist. If it does not, Find returns
		// null and the chained GetComponent call throws.
		if (MenuGameVars.oPC) GameObject.Find("PCCursor(Clone)").GetComponent<PCCurs>().EnableDisable(false);
	}
	/// <summary>
	/// Sets up a match in place and must run before play. It turns the component on, resets flags
	/// and counters, then builds tactics, players and the starting state through the three helper
	/// calls.
	/// </summary>
	public virtual void Init()
	{
		// Turns this MonoBehaviour back on so Unity resumes calling its per-frame methods.
		enabled = true;
		// goodGraphics is false only when both conditions hold, mobile and graphics level 0. Every
		// other combination gets true.
		if (MenuGameVars.oMobile && MenuGameVars.iGraphics == 0) goodGraphics = false;
		else goodGraphics = true; 
		// This flag is static, so it keeps the previous match's value unless it is cleared here.
		oEndGameChecked = false;
		// The enabled state and the volume both follow oSound, so a muted game gets a disabled
		// source at volume 0.
		GetComponent<AudioSource>().enabled = MenuGameVars.oSound;
		if (MenuGameVars.oSound) GetComponent<AudioSource>().volume = 1f;
		else GetComponent<AudioSource>().volume = 0;
		// Only menu values 0, 1 and 2 map to a size. Any other value leaves the static fPlayerSize
		// as it was, which is 1f on a fresh start or the last match's size otherwise.
		if (MenuGameVars.iPlayersize == 0) fPlayerSize = 1.65f;
		if (MenuGameVars.iPlayersize == 1) fPlayerSize = 2.15f;
		if (MenuGameVars.iPlayersize == 2) fPlayerSize = 2.65f; 
		// The attached AudioSource starts playing only outside training, although its volume was
		// already set above.
		if (!MenuGameVars.oTraining) GetComponent<AudioSource>().Play();
		fActionTimer = 0;
		regularOver = false;
		LoadTactics();
		// These two counters are cleared before the players are created, so no value carries over
		// from an earlier match.
		iActionPlayerVerfolgungTackling[0] = 0;
		iActionPlayerVerfolgungTackling[1] = 0;
		InstantiatePlayers();
		PrepareGame();
		// The goal vectors are static, so running this block on every Init would keep shrinking
		// the inner bounds and growing the outer ones. The GameVeryFirstInit flag limits it to one
		// pass. With fBallRadius 0.5, each inner component drops by 0.5/1.175 ≈ 0.4255, so x goes
		// from 4.4 to about 3.9745. Each outer component rises by 0.5/1.75 ≈ 0.2857, so x goes
		// from 4.65 to about 4.9357.
		if (!MenuGameVars.GameVeryFirstInit)
		{
			vGoalInnen.x = vGoalInnen.x - fBallRadius / 1.175f;
			vGoalInnen.y = vGoalInnen.y - fBallRadius / 1.175f;
			vGoalInnen.z = vGoalInnen.z - fBallRadius / 1.175f;
			vGoalAussen.x = vGoalAussen.x + fBallRadius / 1.75f;
			vGoalAussen.y = vGoalAussen.y + fBallRadius / 1.75f;
			vGoalAussen.z = vGoalAussen.z + fBallRadius / 1.75f;
			MenuGameVars.GameVeryFirstInit = true;
		}
		// Only in penalty training is the camera field of view changed, and only after players and
		// game state are prepared.
		if (MenuGameVars.oTrainingElfmeter) GetComponent<CameraMovement>().ChangeCamFOV();
	}
}
