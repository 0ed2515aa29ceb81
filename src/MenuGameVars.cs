using UnityEngine;

/// <summary>
/// Game state shared by all scenes (static fields). As a component of the _FlaggenTexturen prefab it
/// also holds the flag textures, one per team number.
/// </summary>
[System.Serializable]
public class MenuGameVars : MonoBehaviour {

	public Texture[] Flaggen;

	// Version and platform
	public static bool yetLoadedMenuGameVars;
	public static int iVersPrefs = 1;
	public static int iVersion = 1;
	public static string sVersion = "1.0";
	public static string sUpdateLink;
	public static bool oUpdateAvailable;
	public static bool oMobile;
	public static bool oWeb;
	public static bool oPC;
	public static bool oDemo = true;
	public static bool oPreview = false;
	public static bool oDemoEndFirstGoal;
	public static string RegName = "";
	public static bool ShowRegName = true;
	public static string DemoSplashScreen = "";
	public static int ResetScreenX;
	public static int ResetScreenY;
	public static int DefaultScreenX = 960;
	public static int DefaultScreenY = 640;
	public static bool oAllowQuitNow;

	// Settings
	public static int iLanguage;
	public static bool oSound;
	public static int iMusic;
	public static int iGraphics;
	public static int iPlayersize;
	public static int iKeyMouseJoy;
	public static int iDraw;
	public static int iReso;
	public static int[] Reso;
	public static int iSetupFor;
	public static bool oOneButton = false;
	public static bool oAlwaysDefTactics = false;
	public static bool oAllowChangeTacticsInGame = false;
	public static string ButtonSchuss = "n";
	public static string ButtonPass = "m";
	public static string ButtonZoom = "2";
	public static string ButtonTeams = "1";
	public static string ButtonEscape = "escape";

	// Per mode: 0 training, 1 quick game, 2 tournament (oOffside/oPenalty: 0 quick game, 1 tournament)
	public static int[] iDirection = new int[3];
	public static int[] iDuration = new int[3];
	public static int[] iDifficulty = new int[3];
	public static int[] iRadar = new int[3];
	public static int[] iHelp = new int[3];
	public static int[] iTactics = new int[3];
	public static bool[] oSimpleTrikots = new bool[3];
	public static bool[] oOffside = new bool[2];
	public static bool[] oPenalty = new bool[2];

	// Teams (filled by LocalizationDictionaryLoader.MakeTeams), indexed by team number
	public static int iAmountTeams;
	public static string[] TeamName = new string[46];
	public static string[] TeamNameABK = new string[46];
	public static int[] TeamStark = new int[46];
	public static int[] TeamShirtColor = new int[46];
	public static int[] TeamShirtColorA = new int[46];
	public static int[] TeamTabelleTopfEM = new int[46];
	public static int[] TeamTabelleTopfWM = new int[46];
	public static int[] iTeamNoGesamt = new int[46];
	public static int[] iPlayingTeams = new int[5];

	// Tournament
	public static bool oTurnier;
	public static bool oTurnierInProgress;
	public static int iTournamentSetting;
	public static int iAmountTurnierTeams;
	// 46, not 32: TurnierPlayersFind reads it up to iAmountTeams-1
	public static int[] iTeamNoTurnier = new int[46];
	public static int[,,] Tabelle = new int[8, 6, 2];
	public static int[,] TabelleKO = new int[16, 2];
	public static int TabellenSeite;
	public static int TurnierGruppe;
	public static int TurnierZeile;
	public static int TurnierKOPosition;

	// Match
	public static bool oTraining;
	public static bool oTrainingElfmeter;
	public static bool GameVeryFirstInit;
	public static bool oTouchedBack;
	public static bool CamCheckDone;
	public static int CamFOV;
	public static int screenSizeX;
	public static int screenSizeY;
	public static float[] topMax;
	public static float[] bottomMax;
	public static float[] leftMax;
	public static float[] rightMax;

	public virtual void Init () {
		// Later scenes find this object as "_FlaggenTexturen(Clone)".
		DontDestroyOnLoad(gameObject);
		iAmountTeams = 46;
		// The team numbers sorted by their codes (TeamNameABK): ALB, ALG, ARG ... USA, WAL.
		iTeamNoGesamt = new int[] { 36, 0, 1, 2, 41, 3, 4, 5, 6, 7, 8, 9, 10, 11, 34, 12, 13, 14, 15, 16, 17, 18, 19, 45, 40, 20, 35, 21, 22, 23, 24, 25, 26, 43, 38, 27, 32, 28, 29, 42, 44, 39, 33, 30, 31, 37 };
	}
}
