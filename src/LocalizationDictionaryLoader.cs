/*
 * Runs one-time start-up for the menu: on the first Awake in the process it creates the
 * flag-texture object, picks German or the default language from the system language, fills the
 * localization dictionary, sets platform flags, copies registration values, builds the team table
 * and loads or defaults the saved settings. The static MenuGameVars fields are shared state that
 * all of these steps write into. After that, Awake may switch to a first-start or tournament
 * scene, and in every case it destroys its own GameObject. MakeTeams runs before LoadSetup, and
 * the parsed language index decides which default teams LoadSetup picks.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public partial class LocalizationDictionaryLoader : MonoBehaviour 
{
    /// <summary>
    /// Index 0 is the default language file and index 1 is used when the system language is German,
    /// so the array needs at least two entries.
    /// </summary>
    public TextAsset[] languages;
    /// <summary>
    /// An empty name means no first-start scene is loaded.
    /// </summary>
    public string sceneIfFirstStart;
    /// <summary>
    /// An empty name means no tournament scene is loaded, even when oTurnier is set.
    /// </summary>
    public string sceneIfTurnier;
    public GameObject _FlaggenTexturen;
    public GUITexture PCCursor;
    /// <summary>
    /// Set true only inside the one-time block and cleared by LoadSetup when saved prefs exist, so
    /// it stays false on every later Awake.
    /// </summary>
    private bool firstStart;


    /// <summary>
    /// The static yetLoadedMenuGameVars flag limits the setup block to one run per process; later
    /// instances only apply time scale and scene choice, then destroy themselves.
    /// </summary>
    public virtual void Awake () 
    {
        // This sits outside the one-time block, so game time always runs at normal speed whenever
        // this object wakes.
        Time.timeScale = 1;
        if(!MenuGameVars.yetLoadedMenuGameVars)
        {
            // The flag is set before any other step, so a failure later in the block will not
            // cause the setup to run again.
            MenuGameVars.yetLoadedMenuGameVars = true;
            // Unity names the copy "_FlaggenTexturen(Clone)", which is the exact name the Find
            // call below depends on.
            Instantiate(_FlaggenTexturen);
            firstStart = true;
            MenuGameVars.iLanguage = 0;
            // Parsing the enum's own name and converting it back gives the same name string, for
            // example "German".
            string language = System.Enum.Parse(Application.systemLanguage.GetType(), Application.systemLanguage.ToString() ).ToString();
            // Init runs on the MenuGameVars component of the new copy before any settings are
            // written.
            GameObject.Find("_FlaggenTexturen(Clone)").GetComponent<MenuGameVars>().Init();
            // Only German maps to index 1; every other system language falls back to index 0.
            if(language == "German") MenuGameVars.iLanguage = 1;
            else MenuGameVars.iLanguage = 0;
            // This must run after iLanguage is set, because the chosen TextAsset's text replaces
            // the whole dictionary.
            ParseLanguage(languages[MenuGameVars.iLanguage].text) ;
			// The platform flags are fixed here to mobile, so the mobile branches in LoadSetup are
			// the ones taken.
			MenuGameVars.oMobile = true;
            MenuGameVars.oWeb = false;
			MenuGameVars.oPC = false;
                Cursor.visible = false;
          
                // The value -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on while
                // the game runs.
                Screen.sleepTimeout = -1;
            // Registration values are copied only when RegisterVars reports it has been checked;
            // otherwise the MenuGameVars fields keep the values they already had.
            if(RegisterVars.Checked)
            {
                    MenuGameVars.RegName = RegisterVars.RegName;
                    MenuGameVars.oDemo = RegisterVars.StartDemo;
                    MenuGameVars.oPreview = RegisterVars.Preview;
                    MenuGameVars.ResetScreenX = RegisterVars.ResetScreenX;
                    MenuGameVars.ResetScreenY = RegisterVars.ResetScreenY;
                    MenuGameVars.DemoSplashScreen = RegisterVars.DemoSplashScreen;
                    MenuGameVars.ShowRegName = RegisterVars.ShowRegName;
            }
            // Team data is filled before LoadSetup, so the default team indices and any saved team
            // numbers refer to a table that is already in place.
            MakeTeams();
            LoadSetup();
        }
        // A first start takes priority over a tournament; with an empty scene name neither branch
        // loads anything and the current scene stays.
        if((firstStart) && ( sceneIfFirstStart.Length > 0))
        {
            Application.LoadLevel(sceneIfFirstStart);
        }
        else if((MenuGameVars.oTurnier) && ( sceneIfTurnier.Length > 0))
        {
            Application.LoadLevel(sceneIfTurnier);
        }
        // The loader destroys itself after every Awake, so it runs only once per scene load.
        GameObject.Destroy(gameObject);
    }

	
    /// <summary>
    /// Restores saved settings only if the prefs exist and were written with the current
    /// iVersPrefs; otherwise it writes defaults. Either way it then applies the graphics quality
    /// level.
    /// </summary>
    private void LoadSetup()
    {
        int ival;
        int a;
        int b;
        int c;
        bool ok = false;
        // The presence of the "oSound" key marks that settings were saved before; its presence
        // alone clears firstStart, even if the version check below fails.
        if(PlayerSecurePrefs.HasKey("oSound")) 
        {
            firstStart = false;
            ival = PlayerSecurePrefs.GetInt("iVersPrefs");
            // When the versions differ, ok stays false and defaults are used, but firstStart has
            // already been cleared, so no first-start scene follows.
            if(ival == MenuGameVars.iVersPrefs) ok = true;
        }
        if(ok)
        {
            ival = PlayerSecurePrefs.GetInt("oSound");
            // Booleans are stored as ints: 0 reads as false and any other value as true. The same
            // pattern holds for the bool prefs below.
            if(ival == 0) MenuGameVars.oSound = false;
                else MenuGameVars.oSound = true;
            MenuGameVars.iMusic = PlayerSecurePrefs.GetInt("iMusic");
            MenuGameVars.iGraphics = PlayerSecurePrefs.GetInt("iGraphics");
            MenuGameVars.iPlayersize = PlayerSecurePrefs.GetInt("iPlayersize");
            // oMobile was set true in Awake, so the saved input mode is read; on other platforms
            // it is forced to 1.
            if(MenuGameVars.oMobile) MenuGameVars.iKeyMouseJoy = PlayerSecurePrefs.GetInt("iKeyMouseJoy");
				else MenuGameVars.iKeyMouseJoy = 1;     // Maus/Tastatur
            MenuGameVars.iDraw = PlayerSecurePrefs.GetInt("iDraw");

            MenuGameVars.iTournamentSetting = PlayerSecurePrefs.GetInt("iTournamentSetting");

            MenuGameVars.ButtonZoom = PlayerSecurePrefs.GetString("ButtonZoom");
            MenuGameVars.ButtonTeams = PlayerSecurePrefs.GetString("ButtonTeams");
            MenuGameVars.ButtonSchuss = PlayerSecurePrefs.GetString("ButtonSchuss");
            MenuGameVars.ButtonPass = PlayerSecurePrefs.GetString("ButtonPass");
            // Three slots are restored per setting, matching the three entries the defaults branch
            // fills.
            for(b = 0; b < 3; b++)
            {
                MenuGameVars.iDirection[b] = PlayerSecurePrefs.GetInt("iDirection" + b);
                MenuGameVars.iDuration[b] = PlayerSecurePrefs.GetInt("iDuration" + b);
                MenuGameVars.iDifficulty[b] = PlayerSecurePrefs.GetInt("iDifficulty" + b);
                ival = PlayerSecurePrefs.GetInt("oSimpleTrikots" + b);
                if(ival == 0) MenuGameVars.oSimpleTrikots[b] = false;
                    else MenuGameVars.oSimpleTrikots[b] = true;

                MenuGameVars.iRadar[b] = PlayerSecurePrefs.GetInt("iRadar" + b);
                MenuGameVars.iHelp[b] = PlayerSecurePrefs.GetInt("iHelp" + b);
                MenuGameVars.iTactics[b] = PlayerSecurePrefs.GetInt("iTactics" + b);
                // With oAlwaysDefTactics set, each odd tactic code is moved down to the even code
                // just before it; for example, 5 becomes 4, and even codes stay as they are.
                if(MenuGameVars.oAlwaysDefTactics)
                {
                    //0: AngstrebenAngriff, 1: AngstrebenVerteidigung,
                    //2: AusgeglichenAngriff, 3: AusgeglichenVerteidigung,
                    //4: DefensivAngriff,     5: DefensivVerteidigung,
                    //6: OffensivAngriff,     7: OffensivVeteidigung
                    if((MenuGameVars.iTactics[b] == 1) || (MenuGameVars.iTactics[b] == 3) || (MenuGameVars.iTactics[b] == 5) || (MenuGameVars.iTactics[b] == 7)) MenuGameVars.iTactics[b] = MenuGameVars.iTactics[b] - 1;
                }
            }
            // Penalty and offside have two slots each.
            for(b = 0; b < 2; b++)
            {
                ival = PlayerSecurePrefs.GetInt("oPenalty" + b);
                if(ival == 0) MenuGameVars.oPenalty[b] = false;
                    else MenuGameVars.oPenalty[b] = true;
                ival = PlayerSecurePrefs.GetInt("oOffside" + b);
                if(ival == 0) MenuGameVars.oOffside[b] = false;
                else MenuGameVars.oOffside[b] = true;
            }
            // Five team slots are read, the same five that the defaults branch sets.
            for(b = 0; b < 5; b++) MenuGameVars.iPlayingTeams[b] = PlayerSecurePrefs.GetInt("iPlayingTeams"+b);
			ival = PlayerSecurePrefs.GetInt("TurnierInProgress");
			if(ival == 0) MenuGameVars.oTurnierInProgress = false;
				else MenuGameVars.oTurnierInProgress = true;
			ival = PlayerSecurePrefs.GetInt("oDemoSaved");

			// A saved tournament is dropped when its saved demo flag disagrees with the current
			// oDemo; for example, oDemo false with oDemoSaved 1 clears it. Saved values other than
			// 0 or 1 never trigger this.
			if( ( (!MenuGameVars.oDemo) && (ival == 1) ) || ( (MenuGameVars.oDemo) && (ival == 0) ) ) MenuGameVars.oTurnierInProgress = false;// nicht gleiche Version

			// iTournamentSetting is read a second time from the same key, so the value set earlier
			// is overwritten with an identical read.
			MenuGameVars.iTournamentSetting = PlayerSecurePrefs.GetInt("iTournamentSetting");           // von der Auswahl
			MenuGameVars.iAmountTurnierTeams = PlayerSecurePrefs.GetInt("iAmountTurnierTeams");
			// The loop bound comes straight from prefs, so it relies on the stored count not
			// exceeding the length of iTeamNoTurnier.
			for(b = 0; b < MenuGameVars.iAmountTurnierTeams; b++) MenuGameVars.iTeamNoTurnier[b] = PlayerSecurePrefs.GetInt("iTeamNoTurnier" + b);
			// The group table is read as 8 × 6 × 2 = 96 keys; for example, a=2, b=5, c=1 reads
			// "Tabelle2-5-1".
			for(a = 0; a < 8; a++)
			{
				for(b = 0; b < 6; b++)
				{
					for(c = 0; c < 2; c++) MenuGameVars.Tabelle[a , b , c] = PlayerSecurePrefs.GetInt("Tabelle" + a + "-" + b + "-" + c);
				}
			}
			// The knockout table is read as 16 × 2 = 32 keys, named like "TabelleKO3-1".
			for(a = 0; a < 16; a++)
			{
				for(b = 0; b < 2; b++) MenuGameVars.TabelleKO[a , b] = PlayerSecurePrefs.GetInt("TabelleKO" + a + "-" + b);
			}
        }
        else
        {
            MenuGameVars.oSound = true;
            MenuGameVars.iMusic = 2;
            // Mobile defaults to input mode 2 and a larger player size; other platforms default to
            // mode 1 and normal size. Both use medium graphics.
            if(MenuGameVars.oMobile)
            {
                MenuGameVars.iKeyMouseJoy = 2;        // Tastatur
				MenuGameVars.iGraphics = 1;           // Mittel
				MenuGameVars.iPlayersize = 2;         // gross
            }
            else
            {
                MenuGameVars.iKeyMouseJoy = 1;
				MenuGameVars.iGraphics = 1;           // Mittel
				MenuGameVars.iPlayersize = 1;         // normal
            }
            MenuGameVars.iDraw = 3;       // bigger
            MenuGameVars.iTournamentSetting = 0;
            for(b = 0; b < 3; b++)
            {
                MenuGameVars.iDirection[b] = 2;
                MenuGameVars.iDuration[b] = 1;
                MenuGameVars.iDifficulty[b] = 1;
                MenuGameVars.oSimpleTrikots[b] = false;
                MenuGameVars.iRadar[b] = 2;
                MenuGameVars.iHelp[b] = 0;
                MenuGameVars.iTactics[b] = 0;
            }
            for(b = 0; b < 2; b++)
            {
                MenuGameVars.oPenalty[b] = true;
                MenuGameVars.oOffside[b] = false;
            }
            // The default teams depend on the chosen language. Each value is an index into the
            // code-sorted iTeamNoGesamt (slots 0..2) or the tournament list (3, 4), so it stays below 46.
            // For example, slot 0 is Albanien and tournament slot 2 is Australien.
            if(MenuGameVars.iLanguage == 1)
            {
                MenuGameVars.iPlayingTeams[0] = 19;
                MenuGameVars.iPlayingTeams[1] = 19;
                MenuGameVars.iPlayingTeams[2] = 0;      // Albanien
                MenuGameVars.iPlayingTeams[3] = 16;
                MenuGameVars.iPlayingTeams[4] = 2;      // Australien
            }
            else
            {
                MenuGameVars.iPlayingTeams[0] = 27;
                MenuGameVars.iPlayingTeams[1] = 27;
                MenuGameVars.iPlayingTeams[2] = 0;      // Albanien
                MenuGameVars.iPlayingTeams[3] = 21;
                MenuGameVars.iPlayingTeams[4] = 2;      // Australien
            }
			MenuGameVars.oTurnierInProgress = false;
			// A fresh table is built only in the defaults path; this needs a CreateTabelle
			// component on the same GameObject.
			GetComponent<CreateTabelle>().MakeTabelle();
            
        }
        // iGraphics picks a quality level: 0, 1 and 2 on mobile, or 3, 4 and 5 elsewhere. For
        // example, iGraphics 1 gives level 1 on mobile and level 4 otherwise. A value outside 0 to
        // 2 leaves the current level unchanged.
        if(MenuGameVars.oMobile)
        {
            // The second argument true also applies the costly changes, such as anti-aliasing, at
            // once.
            if(MenuGameVars.iGraphics == 0) QualitySettings.SetQualityLevel(0, true);
            if(MenuGameVars.iGraphics == 1) QualitySettings.SetQualityLevel(1, true);
            if(MenuGameVars.iGraphics == 2) QualitySettings.SetQualityLevel(2, true);
        }
        else
        {
            if(MenuGameVars.iGraphics == 0) QualitySettings.SetQualityLevel(3, true);
            if(MenuGameVars.iGraphics == 1) QualitySettings.SetQualityLevel(4, true);
            if(MenuGameVars.iGraphics == 2) QualitySettings.SetQualityLevel(5, true);
        }
        // If a music player instance exists, its Update is called once right away, after the sound
        // and music values above have been set.
        if(MenuMusicPlayer.instance) MenuMusicPlayer.instance.Update();
    }
				
    /// <summary>
    /// Fills Localization.dictionary from a language file: one "key=value" per line, split at the
    /// first '='. Blank lines and lines without '=' are skipped.
    /// </summary>
    private void ParseLanguage(string text)
    {
        // A new dictionary replaces the old one, so keys from an earlier language do not remain.
        Localization.dictionary = new System.Collections.Generic.Dictionary<string, string>();
        foreach (string l in text.Split('\n'))
        {
            // TrimEnd removes the '\r' left by CRLF line endings as well as trailing spaces;
            // leading spaces and spaces around '=' are kept in the key and value.
            string line = l.TrimEnd();
            int i = line.IndexOf('=');
            if (i < 0) continue;
            // Only the first '=' splits the line, so "Title=A=B" gives the key "Title" and the
            // value "A=B". A key that appears again overwrites the earlier value.
            Localization.dictionary[line.Substring(0, i)] = line.Substring(i + 1);
        }
        // The parsed flag is set only after every line has been read.
        Localization.parsed = true;
    }

    /// <summary>
    /// Fills the static team arrays at fixed indices 0 to 45, so each array needs at least 46
    /// slots. Any stored or default team index refers to these positions, which means reordering
    /// rows changes which team a saved number selects.
    /// </summary>
    public virtual void MakeTeams()
    {
        //   Name:                                 ABK:  Stark:  Tabelle EM:   Tabelle WM:    Shirt: ShirtA:
        MenuGameVars.TeamName[0] = "Algerien";   MenuGameVars.TeamNameABK[0] = "ALG";  MenuGameVars.TeamStark[0] = 800;  MenuGameVars.TeamTabelleTopfEM[0] = -1;   MenuGameVars.TeamTabelleTopfWM[0] = 821;   MenuGameVars.TeamShirtColor[0] = 1;     MenuGameVars.TeamShirtColorA[0] = 5;
        // Every row sets the same seven arrays for one index: name, three-letter code, strength
        // value, EM table value, WM table value and two shirt colour codes.
        MenuGameVars.TeamName[1] = "Argentinien";   MenuGameVars.TeamNameABK[1] = "ARG";  MenuGameVars.TeamStark[1] = 1251;  MenuGameVars.TeamTabelleTopfEM[1] = -1;   MenuGameVars.TeamTabelleTopfWM[1] = 610;   MenuGameVars.TeamShirtColor[1] = 1;     MenuGameVars.TeamShirtColorA[1] = 8;
        MenuGameVars.TeamName[2] = "Australien";    MenuGameVars.TeamNameABK[2] = "AUS";  MenuGameVars.TeamStark[2] = 564;   MenuGameVars.TeamTabelleTopfEM[2] = -1;   MenuGameVars.TeamTabelleTopfWM[2] = 242;   MenuGameVars.TeamShirtColor[2] = 4;     MenuGameVars.TeamShirtColorA[2] = 10;
        MenuGameVars.TeamName[3] = "Belgien";       MenuGameVars.TeamNameABK[3] = "BEL";  MenuGameVars.TeamStark[3] = 1098;  MenuGameVars.TeamTabelleTopfEM[3] = 530;  MenuGameVars.TeamTabelleTopfWM[3] = 810;   MenuGameVars.TeamShirtColor[3] = 3;     MenuGameVars.TeamShirtColorA[3] = 10;
        MenuGameVars.TeamName[4] = "Bosnien-Herzigowina";MenuGameVars.TeamNameABK[4] = "BIH";  MenuGameVars.TeamStark[4] = 886;   MenuGameVars.TeamTabelleTopfEM[4] = -1;   MenuGameVars.TeamTabelleTopfWM[4] = 623;   MenuGameVars.TeamShirtColor[4] = 1;     MenuGameVars.TeamShirtColorA[4] = 8;
        MenuGameVars.TeamName[5] = "Brasilien";     MenuGameVars.TeamNameABK[5] = "BRA";  MenuGameVars.TeamStark[5] = 1102;  MenuGameVars.TeamTabelleTopfEM[5] = -1;   MenuGameVars.TeamTabelleTopfWM[5] = 110;   MenuGameVars.TeamShirtColor[5] = 4;     MenuGameVars.TeamShirtColorA[5] = 8;
        MenuGameVars.TeamName[6] = "Chile";         MenuGameVars.TeamNameABK[6] = "CHI";  MenuGameVars.TeamStark[6] = 1041;  MenuGameVars.TeamTabelleTopfEM[6] = -1;   MenuGameVars.TeamTabelleTopfWM[6] = 231;   MenuGameVars.TeamShirtColor[6] = 3;     MenuGameVars.TeamShirtColorA[6] = 1;
        MenuGameVars.TeamName[7] = "Elfenbeinküste";MenuGameVars.TeamNameABK[7] = "CIV";  MenuGameVars.TeamStark[7] = 918;   MenuGameVars.TeamTabelleTopfEM[7] = -1;   MenuGameVars.TeamTabelleTopfWM[7] = 331;   MenuGameVars.TeamShirtColor[7] = -2;    MenuGameVars.TeamShirtColorA[7] = -6;
        MenuGameVars.TeamName[8] = "Kamerun";       MenuGameVars.TeamNameABK[8] = "CMR";  MenuGameVars.TeamStark[8] = 612;   MenuGameVars.TeamTabelleTopfEM[8] = -1;   MenuGameVars.TeamTabelleTopfWM[8] = 141;   MenuGameVars.TeamShirtColor[8] = -6;    MenuGameVars.TeamShirtColorA[8] = -4;
        MenuGameVars.TeamName[9] = "Kolumbien";     MenuGameVars.TeamNameABK[9] = "COL";  MenuGameVars.TeamStark[9] = 1200;  MenuGameVars.TeamTabelleTopfEM[9] = -1;   MenuGameVars.TeamTabelleTopfWM[9] = 310;   MenuGameVars.TeamShirtColor[9] = -4;    MenuGameVars.TeamShirtColorA[9] = -3;
        MenuGameVars.TeamName[10] = "Costa Rica";    MenuGameVars.TeamNameABK[10] = "CRC"; MenuGameVars.TeamStark[10] = 738;   MenuGameVars.TeamTabelleTopfEM[10] = -1;  MenuGameVars.TeamTabelleTopfWM[10] = 422;  MenuGameVars.TeamShirtColor[10] = 3;    MenuGameVars.TeamShirtColorA[10] = 1;
        MenuGameVars.TeamName[11] = "Kroatien";      MenuGameVars.TeamNameABK[11] = "CRO"; MenuGameVars.TeamStark[11] = 971;   MenuGameVars.TeamTabelleTopfEM[11] = 421;  MenuGameVars.TeamTabelleTopfWM[11] = 123;  MenuGameVars.TeamShirtColor[11] = 3;    MenuGameVars.TeamShirtColorA[11] = 7;
        MenuGameVars.TeamName[12] = "Ecuador";       MenuGameVars.TeamNameABK[12] = "ECU"; MenuGameVars.TeamStark[12] = 852;   MenuGameVars.TeamTabelleTopfEM[12] = -1;  MenuGameVars.TeamTabelleTopfWM[12] = 521;  MenuGameVars.TeamShirtColor[12] = -3;   MenuGameVars.TeamShirtColorA[12] = -8;
        MenuGameVars.TeamName[13] = "England";       MenuGameVars.TeamNameABK[13] = "ENG"; MenuGameVars.TeamStark[13] = 1041;  MenuGameVars.TeamTabelleTopfEM[13] = 230;  MenuGameVars.TeamTabelleTopfWM[13] = 433;  MenuGameVars.TeamShirtColor[13] = 1;    MenuGameVars.TeamShirtColorA[13] = 3;
        MenuGameVars.TeamName[14] = "Spanien";       MenuGameVars.TeamNameABK[14] = "ESP"; MenuGameVars.TeamStark[14] = 1507;  MenuGameVars.TeamTabelleTopfEM[14] = 430;  MenuGameVars.TeamTabelleTopfWM[14] = 210;  MenuGameVars.TeamShirtColor[14] = 3;    MenuGameVars.TeamShirtColorA[14] = 10;
        MenuGameVars.TeamName[15] = "Frankreich";    MenuGameVars.TeamNameABK[15] = "FRA"; MenuGameVars.TeamStark[15] = 893;   MenuGameVars.TeamTabelleTopfEM[15] = 110;  MenuGameVars.TeamTabelleTopfWM[15] = 533;  MenuGameVars.TeamShirtColor[15] = 8;    MenuGameVars.TeamShirtColorA[15] = 1;
        MenuGameVars.TeamName[16] = "Deutschland";   MenuGameVars.TeamNameABK[16] = "GER"; MenuGameVars.TeamStark[16] = 1318;  MenuGameVars.TeamTabelleTopfEM[16] = 330;  MenuGameVars.TeamTabelleTopfWM[16] = 710;  MenuGameVars.TeamShirtColor[16] = 1;    MenuGameVars.TeamShirtColorA[16] = 3;
        MenuGameVars.TeamName[17] = "Ghana";         MenuGameVars.TeamNameABK[17] = "GHA"; MenuGameVars.TeamStark[17] = 849;   MenuGameVars.TeamTabelleTopfEM[17] = -1;   MenuGameVars.TeamTabelleTopfWM[17] = 731;  MenuGameVars.TeamShirtColor[17] = -1;   MenuGameVars.TeamShirtColorA[17] = -3;
        MenuGameVars.TeamName[18] = "Griechenland";  MenuGameVars.TeamNameABK[18] = "GRE";MenuGameVars.TeamStark[18] = 1055;  MenuGameVars.TeamTabelleTopfEM[18] = -1;   MenuGameVars.TeamTabelleTopfWM[18] = 323;  MenuGameVars.TeamShirtColor[18] = 1;    MenuGameVars.TeamShirtColorA[18] = 7;
        MenuGameVars.TeamName[19] = "Honduras";       MenuGameVars.TeamNameABK[19] = "HON";MenuGameVars.TeamStark[19] = 688;   MenuGameVars.TeamTabelleTopfEM[19] = -1;   MenuGameVars.TeamTabelleTopfWM[19] = 542;  MenuGameVars.TeamShirtColor[19] = -1;   MenuGameVars.TeamShirtColorA[19] = -7;
		MenuGameVars.TeamName[20] = "Iran";               MenuGameVars.TeamNameABK[20] = "IRN";MenuGameVars.TeamStark[20] = 650;   MenuGameVars.TeamTabelleTopfEM[20] = -1;   MenuGameVars.TeamTabelleTopfWM[20] = 632;  MenuGameVars.TeamShirtColor[20] = 1;    MenuGameVars.TeamShirtColorA[20] = 3;
        MenuGameVars.TeamName[21] = "Italien";        MenuGameVars.TeamNameABK[21] = "ITA";MenuGameVars.TeamStark[21] = 1120;  MenuGameVars.TeamTabelleTopfEM[21] = 541;  MenuGameVars.TeamTabelleTopfWM[21] = 441;  MenuGameVars.TeamShirtColor[21] = 7;    MenuGameVars.TeamShirtColorA[21] = 1;
        MenuGameVars.TeamName[22] = "Japan";          MenuGameVars.TeamNameABK[22] = "JPN";MenuGameVars.TeamStark[22] = 638;   MenuGameVars.TeamTabelleTopfEM[22] = -1;   MenuGameVars.TeamTabelleTopfWM[22] = 342;  MenuGameVars.TeamShirtColor[22] = 8;    MenuGameVars.TeamShirtColorA[22] = 4;
        MenuGameVars.TeamName[23] = "Korea";          MenuGameVars.TeamNameABK[23] = "KOR";MenuGameVars.TeamStark[23] = 577;   MenuGameVars.TeamTabelleTopfEM[23] = -1;   MenuGameVars.TeamTabelleTopfWM[23] = 842;  MenuGameVars.TeamShirtColor[23] = 3;    MenuGameVars.TeamShirtColorA[23] = 1;
        MenuGameVars.TeamName[24] = "Mexiko";         MenuGameVars.TeamNameABK[24] = "MEX";MenuGameVars.TeamStark[24] = 892;   MenuGameVars.TeamTabelleTopfEM[24] = -1;   MenuGameVars.TeamTabelleTopfWM[24] = 132;  MenuGameVars.TeamShirtColor[24] = 6;    MenuGameVars.TeamShirtColorA[24] = 3;
        MenuGameVars.TeamName[25] = "Niederlande";    MenuGameVars.TeamNameABK[25] = "NED";MenuGameVars.TeamStark[25] = 1106;  MenuGameVars.TeamTabelleTopfEM[25] = -1;   MenuGameVars.TeamTabelleTopfWM[25] = 223;  MenuGameVars.TeamShirtColor[25] = 2;    MenuGameVars.TeamShirtColorA[25] = 7;
        MenuGameVars.TeamName[26] = "Nigeria";        MenuGameVars.TeamNameABK[26] = "NGA";MenuGameVars.TeamStark[26] = 710;   MenuGameVars.TeamTabelleTopfEM[26] = -1;   MenuGameVars.TeamTabelleTopfWM[26] = 641;  MenuGameVars.TeamShirtColor[26] = -5;   MenuGameVars.TeamShirtColorA[26] = -1;
        MenuGameVars.TeamName[27] = "Portugal";       MenuGameVars.TeamNameABK[27] = "POR";MenuGameVars.TeamStark[27] = 1172;  MenuGameVars.TeamTabelleTopfEM[27] = 630;  MenuGameVars.TeamTabelleTopfWM[27] = 723;  MenuGameVars.TeamShirtColor[27] = 9;    MenuGameVars.TeamShirtColorA[27] = 1;
        MenuGameVars.TeamName[28] = "Russland";       MenuGameVars.TeamNameABK[28] = "RUS";MenuGameVars.TeamStark[28] = 870;   MenuGameVars.TeamTabelleTopfEM[28] = 241;  MenuGameVars.TeamTabelleTopfWM[28] = 833;  MenuGameVars.TeamShirtColor[28] = 9;    MenuGameVars.TeamShirtColorA[28] = 7;
        MenuGameVars.TeamName[29] = "Schweiz";        MenuGameVars.TeamNameABK[29] = "SUI";MenuGameVars.TeamStark[29] = 1113;  MenuGameVars.TeamTabelleTopfEM[29] = 141;  MenuGameVars.TeamTabelleTopfWM[29] = 510;  MenuGameVars.TeamShirtColor[29] = 3;    MenuGameVars.TeamShirtColorA[29] = 1;
        MenuGameVars.TeamName[30] = "Uruguay";        MenuGameVars.TeamNameABK[30] = "URU";MenuGameVars.TeamStark[30] = 1132;  MenuGameVars.TeamTabelleTopfEM[30] = -1;   MenuGameVars.TeamTabelleTopfWM[30] = 410;  MenuGameVars.TeamShirtColor[30] = 7;    MenuGameVars.TeamShirtColorA[30] = 1;
        MenuGameVars.TeamName[31] = "United States of America"; MenuGameVars.TeamNameABK[31] = "USA";MenuGameVars.TeamStark[31] = 1019;  MenuGameVars.TeamTabelleTopfEM[31] = -1;   MenuGameVars.TeamTabelleTopfWM[31] = 742;  MenuGameVars.TeamShirtColor[31] = 1;    MenuGameVars.TeamShirtColorA[31] = 8;
		// From this index on, every row has -1 as its WM table value, while the rows before it all
		// carry a WM value.
		MenuGameVars.TeamName[32] = "Rumänien";       MenuGameVars.TeamNameABK[32] = "ROU";MenuGameVars.TeamStark[32] = 980;   MenuGameVars.TeamTabelleTopfEM[32] = 122;  MenuGameVars.TeamTabelleTopfWM[32] = -1;  MenuGameVars.TeamShirtColor[32] = 4;    MenuGameVars.TeamShirtColorA[32] = 3;
		MenuGameVars.TeamName[33] = "Ukraine";         MenuGameVars.TeamNameABK[33] = "UKR";MenuGameVars.TeamStark[33] = 842;   MenuGameVars.TeamTabelleTopfEM[33] = 341;  MenuGameVars.TeamTabelleTopfWM[33] = -1;  MenuGameVars.TeamShirtColor[33] = 4;    MenuGameVars.TeamShirtColorA[33] = 8;
		MenuGameVars.TeamName[34] = "Tschechien";      MenuGameVars.TeamNameABK[34] = "CZE";MenuGameVars.TeamStark[34] = 860;   MenuGameVars.TeamTabelleTopfEM[34] = 442;  MenuGameVars.TeamTabelleTopfWM[34] = -1;  MenuGameVars.TeamShirtColor[34] = 3;    MenuGameVars.TeamShirtColorA[34] = 1;
		MenuGameVars.TeamName[35] = "Island";         MenuGameVars.TeamNameABK[35] = "ISL";MenuGameVars.TeamStark[35] = 761;   MenuGameVars.TeamTabelleTopfEM[35] = 643;  MenuGameVars.TeamTabelleTopfWM[35] = -1;  MenuGameVars.TeamShirtColor[35] = 7;    MenuGameVars.TeamShirtColorA[35] = 1;
		MenuGameVars.TeamName[36] = "Albanien";        MenuGameVars.TeamNameABK[36] = "ALB";MenuGameVars.TeamStark[36] = 746;   MenuGameVars.TeamTabelleTopfEM[36] = 133;  MenuGameVars.TeamTabelleTopfWM[36] = -1;  MenuGameVars.TeamShirtColor[36] = 3;    MenuGameVars.TeamShirtColorA[36] = 1;
		MenuGameVars.TeamName[37] = "Wales";           MenuGameVars.TeamNameABK[37] = "WAL";MenuGameVars.TeamStark[37] = 974;   MenuGameVars.TeamTabelleTopfEM[37] = 213;  MenuGameVars.TeamTabelleTopfWM[37] = -1;  MenuGameVars.TeamShirtColor[37] = 3;    MenuGameVars.TeamShirtColorA[37] = 1;
		MenuGameVars.TeamName[38] = "Polen";           MenuGameVars.TeamNameABK[38] = "POL";MenuGameVars.TeamStark[38] = 776;   MenuGameVars.TeamTabelleTopfEM[38] = 312;  MenuGameVars.TeamTabelleTopfWM[38] = -1;  MenuGameVars.TeamShirtColor[38] = 1;    MenuGameVars.TeamShirtColorA[38] = 3;
		MenuGameVars.TeamName[39] = "Türkei";          MenuGameVars.TeamNameABK[39] = "TUR";MenuGameVars.TeamStark[39] = 933;   MenuGameVars.TeamTabelleTopfEM[39] = 413;  MenuGameVars.TeamTabelleTopfWM[39] = -1;  MenuGameVars.TeamShirtColor[39] = 3;    MenuGameVars.TeamShirtColorA[39] = 1;
		MenuGameVars.TeamName[40] = "Irland";          MenuGameVars.TeamNameABK[40] = "IRL";MenuGameVars.TeamStark[40] = 810;   MenuGameVars.TeamTabelleTopfEM[40] = 513;  MenuGameVars.TeamTabelleTopfWM[40] = -1;  MenuGameVars.TeamShirtColor[40] = 5;    MenuGameVars.TeamShirtColorA[40] = 1;
		MenuGameVars.TeamName[41] = "Österreich";      MenuGameVars.TeamNameABK[41] = "AUT";MenuGameVars.TeamStark[41] = 1042;  MenuGameVars.TeamTabelleTopfEM[41] = 611;  MenuGameVars.TeamTabelleTopfWM[41] = -1;  MenuGameVars.TeamShirtColor[41] = 3;    MenuGameVars.TeamShirtColorA[41] = 1;
		MenuGameVars.TeamName[42] = "Slowakei";        MenuGameVars.TeamNameABK[42] = "SVK";MenuGameVars.TeamStark[42] = 860;    MenuGameVars.TeamTabelleTopfEM[42] = 222;  MenuGameVars.TeamTabelleTopfWM[42] = -1;  MenuGameVars.TeamShirtColor[42] = 8;    MenuGameVars.TeamShirtColorA[42] = 1;
		MenuGameVars.TeamName[43] = "Nordirland";      MenuGameVars.TeamNameABK[43] = "NIR";MenuGameVars.TeamStark[43] = 825;   MenuGameVars.TeamTabelleTopfEM[43] = 323;  MenuGameVars.TeamTabelleTopfWM[43] = -1;  MenuGameVars.TeamShirtColor[43] = 5;    MenuGameVars.TeamShirtColorA[43] = 8;
		MenuGameVars.TeamName[44] = "Schweden";        MenuGameVars.TeamNameABK[44] = "SWE";MenuGameVars.TeamStark[44] = 771;   MenuGameVars.TeamTabelleTopfEM[44] = 522;  MenuGameVars.TeamTabelleTopfWM[44] = -1;  MenuGameVars.TeamShirtColor[44] = 4;    MenuGameVars.TeamShirtColorA[44] = 8;
		// Index 45 is the last team filled; the default slots in LoadSetup and all saved team
		// numbers stay within 0 to 45.
		MenuGameVars.TeamName[45] = "Ungarn";          MenuGameVars.TeamNameABK[45] = "HUN";MenuGameVars.TeamStark[45] = 945;   MenuGameVars.TeamTabelleTopfEM[45] = 625;  MenuGameVars.TeamTabelleTopfWM[45] = -1;  MenuGameVars.TeamShirtColor[45] = 3;    MenuGameVars.TeamShirtColorA[45] = 5;
    }

    /// <summary>
    /// An empty public Main with no body; nothing in this class calls it.
    /// </summary>
    public virtual void Main(){}
}
