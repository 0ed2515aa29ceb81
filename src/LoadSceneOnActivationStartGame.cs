/*
 * Handles a menu button that starts a mode, opens a link or quits. At start it can destroy itself
 * when the link it would open is too short. On activation it runs these steps in order: mark a
 * tournament as started, simulate pending tournament results for teams other than the player's,
 * save settings and tournament tables to PlayerSecurePrefs, stop menu music, and open links.
 * Finally it either quits, or loads a demo splash scene, or copies its mode flags into
 * MenuGameVars and loads scene.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadSceneOnActivationStartGame : MonoBehaviour
{
    public string scene;

    /// <summary>
    /// When true, Start destroys this button if the link it is set to open has fewer than two
    /// characters.
    /// </summary>
    public bool urlDestroyIfEmpty = true;


    public string urlHP = "http://www.gamestudio.example";

    public string urlGamesIOS = "https://itunes.apple.com/en/developer/example-developer/id000000000";

    public string urlGamesAndroid = "https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en";

    public string urlGamesWP8 = "";

    public string urlGamesPC = "http://www.gamestudio.example/html/soft1_e.html";

    public string urlGamesIOSGer = "https://itunes.apple.com/de/developer/example-developer/id000000000";

    public string urlGamesAndroidGer = "https://play.google.com/store/apps/developer?id=Example%20Developer&hl=de";

    public string urlGamesWP8Ger = "";

    public string urlGamesPCGer = "http://www.gamestudio.example/html/soft1_d.html";

    public string urlBuyIOS = "";

    public string urlBuyAndroid = "";

    public string urlBuyWP8 = "";

    public string urlBuyPC = "";

    public string urlBuyIOSGer = "";

    public string urlBuyAndroidGer = "";

    public string urlBuyWP8Ger = "";

    public string urlBuyPCGer = "";

    public bool Training;

    public bool Elfmeter;

    public bool QuickGame;

    public bool Turnier;

    public bool CalculateScore;

    public bool Quit;
	
	public bool Homepage;

	public bool OtherGames;

	public bool OrderFull;

	public bool DownloadUpdate;

    public virtual void Start()
    {
        if (urlDestroyIfEmpty)
        {
            bool destroyLink = false;

            if (Homepage && urlHP.Length < 2)
                destroyLink = true;

            // Only the Android link fields are checked here. Language 0 checks the English field
            // and language 1 the German one, so any other language value never causes destruction.
            if (OtherGames)
                if ((MenuGameVars.iLanguage==0 && urlGamesAndroid.Length < 2) || (MenuGameVars.iLanguage==1&& urlGamesAndroidGer.Length < 2))
                    destroyLink = true;

            if (OrderFull)
                if ((MenuGameVars.iLanguage==0 && urlBuyAndroid.Length < 2) || (MenuGameVars.iLanguage==1&& urlBuyAndroidGer.Length < 2))
                    destroyLink = true;

            if (destroyLink)
                Destroy(gameObject);
        }
    }
    public virtual void OnActivate()
    {
        if (Turnier)
			MenuGameVars.oTurnierInProgress=true;
		
		int i;
		
		int t2;
		
		int teams2;
		
		// The player's team id is read through iTeamNoTurnier at slot 3 of iPlayingTeams. This
		// runs before any branch, so both arrays must be indexable even when CalculateScore is
		// false.
		int playerTeam = MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]];
		
		int team1;
		
		int team2;
		
		int strengthSum;
		
		int chance;
		
		int goals1;
		
		int goals2;
		
		int r;
		
		// TabelleKO rows fall into four ranges: 0-7, 8-11, 12-13 and 14-15. TurnierKOPosition
		// chooses which range is filled; for example, position 9 fills rows 8 to 11.
		if (CalculateScore && MenuGameVars.TurnierKOPosition > -1)
		{
			t2 = -1;
			teams2 = -1;
			if (MenuGameVars.TurnierKOPosition < 8)
			{
				t2 = 0;
				teams2 = 8;
			}
			if (MenuGameVars.TurnierKOPosition >= 8 && MenuGameVars.TurnierKOPosition < 12)
			{
				t2 = 8;
				teams2 = 12;
			}
			if (MenuGameVars.TurnierKOPosition >= 12 && MenuGameVars.TurnierKOPosition < 14)
			{
				t2 = 12;
				teams2 = 14;
			}
			if (MenuGameVars.TurnierKOPosition > 13)
			{
				t2 = 14;
				teams2 = 16;
			}
			if (t2 > -1 && teams2 > -1)
			{
				i = t2;
				
				while (i < teams2)
				{
					// Column 0 encodes a pairing as team1*100+team2, so 1407 means team 14 against
					// team 7. Column 1 stores the score the same way, as goals1*100+goals2, which
					// means team ids and goal counts must stay below 100.
					team1 = MenuGameVars.TabelleKO[i, 0] / 100;
					team2 = MenuGameVars.TabelleKO[i, 0] - team1 * 100;
					// A match involving the player's team gets a fixed 0:5 result against the
					// player, whichever side the player is on.
					if (team1 == playerTeam || team2 == playerTeam)
					{
						if (team1 == playerTeam)
							MenuGameVars.TabelleKO[i, 1] = 5;
						else
							MenuGameVars.TabelleKO[i, 1] = 500;
					}
					else
					{
						strengthSum = MenuGameVars.TeamStark[team1] + MenuGameVars.TeamStark[team2];
						goals1 = 0;
						chance = 0;
						// Each team gets TeamStark/250 scoring attempts, using integer division,
						// so a strength below 250 gives none. Each attempt scores when a roll in
						// 0..strengthSum-1 is below half the team's strength. For example,
						// strengths 1000 and 600 give team1 4 attempts at 500/1600 each and team2
						// 2 attempts at 300/1600 each.
						while (chance < MenuGameVars.TeamStark[team1] / 250)
						{
							if (UnityEngine.Random.Range(0, strengthSum) < MenuGameVars.TeamStark[team1] / 2)
								goals1++;
							chance++;
						}
						goals2 = 0;
						chance = 0;
						while (chance < MenuGameVars.TeamStark[team2] / 250)
						{
							if (UnityEngine.Random.Range(0, strengthSum) < MenuGameVars.TeamStark[team2] / 2)
								goals2++;
							chance++;
						}
						// A knockout draw is always broken. Random.Range(-10,10) yields -10..9:
						// rolls -10..-1 give team1 +3, +2 or +1 extra goals, and rolls 0..9 give
						// team2 +1, +2 or +3. Each side wins in 10 of the 20 outcomes.
						if (goals1 == goals2)
						{
							r = UnityEngine.Random.Range(-10, 10);
							if (r < -8)
								goals1 += 3;
							else if (r < -5)
								goals1 += 2;
							else if (r < 0)
								goals1 += 1;
							else if (r > 7)
								goals2 += 3;
							else if (r > 4)
								goals2 += 2;
							else
								goals2++;
						}
						MenuGameVars.TabelleKO[i, 1] = goals1 * 100 + goals2;
					}
					i++;
				}
			}
		}
		int defNo;
		
		bool ok;
		// Group stage. Only rows whose score column is -1 are treated as unplayed and filled in.
		// When the scan of the player's group never sets defNo, it stays 99 and the clamp below
		// limits it to 5, so all six rows are simulated.
		if (CalculateScore && MenuGameVars.TurnierZeile > -1)
		{
			defNo = 99;
			ok = true;
			t2 = 0;
			while (t2 < 6)
			{
				if (MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe, t2, 1] == -1)
				{
					team1 = MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe, t2, 0] / 100;
					team2 = MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe, t2, 0] - team1 * 100;
					if (team1 != playerTeam && team2 != playerTeam && ok)
					{
						if (defNo != 99)
							defNo = t2;
					}
					else if (ok && team1 == playerTeam || team2 == playerTeam)
					{
						if (defNo == 99)
							defNo = t2;
						else
							ok = false;
					}
				}
				t2++;
			}
			if (defNo > 5)
				defNo = 5;

			i = 0;
			// The team count divided by 4 gives the number of groups; for example, 16 teams means
			// groups 0 to 3. Rows 0 through defNo are filled in every group.
			while (i < MenuGameVars.iAmountTurnierTeams / 4)
			{
				t2 = 0;
				while (t2 <= defNo)
				{
					if (MenuGameVars.Tabelle[i, t2, 1] == -1)
					{
						team1 = MenuGameVars.Tabelle[i, t2, 0] / 100;
						team2 = MenuGameVars.Tabelle[i, t2, 0] - team1 * 100;
						if (team1 == playerTeam || team2 == playerTeam)
						{
							if (team1 == playerTeam)
								MenuGameVars.Tabelle[i, t2, 1] = 5;
							else
								MenuGameVars.Tabelle[i, t2, 1] = 500;
						}
						else
						{
							strengthSum = MenuGameVars.TeamStark[team1] + MenuGameVars.TeamStark[team2];
							goals1 = 0;
							teams2 = 0;
							while (teams2 < MenuGameVars.TeamStark[team1] / 250)
							{
								if (UnityEngine.Random.Range(0, strengthSum) < MenuGameVars.TeamStark[team1] / 2)
									goals1++;
								teams2++;
							}
							goals2 = 0;
							teams2 = 0;
							while (teams2 < MenuGameVars.TeamStark[team2] / 250)
							{
								if (UnityEngine.Random.Range(0, strengthSum) < MenuGameVars.TeamStark[team2] / 2)
									goals2++;
								teams2++;
							}
							// No tiebreak is applied here, so group matches can end level.
							MenuGameVars.Tabelle[i, t2, 1] = goals1 * 100 + goals2;
						}
					}
					t2++;
				}
				i++;
			}
		}

		// Booleans are stored as 1 or 0, since only integers and strings are written.
		PlayerSecurePrefs.SetInt("iVersPrefs", MenuGameVars.iVersPrefs);
		if (MenuGameVars.oSound)
            PlayerSecurePrefs.SetInt("oSound", 1);
        else
            PlayerSecurePrefs.SetInt("oSound", 0);
		if (MenuGameVars.oDemo)
			PlayerSecurePrefs.SetInt("oDemoSaved", 1);
		else
			PlayerSecurePrefs.SetInt("oDemoSaved", 0);
        PlayerSecurePrefs.SetInt("iMusic", MenuGameVars.iMusic);
        PlayerSecurePrefs.SetInt("iGraphics", MenuGameVars.iGraphics);
        PlayerSecurePrefs.SetInt("iPlayersize", MenuGameVars.iPlayersize);
        PlayerSecurePrefs.SetInt("iKeyMouseJoy", MenuGameVars.iKeyMouseJoy);
        PlayerSecurePrefs.SetInt("iDraw", MenuGameVars.iDraw);
		PlayerSecurePrefs.SetInt("iTournamentSetting", MenuGameVars.iTournamentSetting);
        PlayerSecurePrefs.SetString("ButtonZoom", MenuGameVars.ButtonZoom);
        PlayerSecurePrefs.SetString("ButtonTeams", MenuGameVars.ButtonTeams);
        PlayerSecurePrefs.SetString("ButtonSchuss", MenuGameVars.ButtonSchuss);
        PlayerSecurePrefs.SetString("ButtonPass", MenuGameVars.ButtonPass);
        // A negative width marks fullscreen, so 1920 in fullscreen is stored as -1920. This
        // matches the sign convention of the Reso table read when switching graphics.
        if (Screen.fullScreen)
            PlayerSecurePrefs.SetInt("x", -Screen.width);
        else
            PlayerSecurePrefs.SetInt("x", Screen.width);
        PlayerSecurePrefs.SetInt("y", Screen.height);

		// Per-mode settings occupy indices 0-2 and give keys such as "iRadar2".
		for (i = 0; i < 3; i++)
		{
			PlayerSecurePrefs.SetInt("iDirection" + i, MenuGameVars.iDirection[i]);
			PlayerSecurePrefs.SetInt("iDuration" + i, MenuGameVars.iDuration[i]);
			PlayerSecurePrefs.SetInt("iDifficulty" + i, MenuGameVars.iDifficulty[i]);
			if (MenuGameVars.oSimpleTrikots[i])
				PlayerSecurePrefs.SetInt("oSimpleTrikots" + i, 1);
			else
				PlayerSecurePrefs.SetInt("oSimpleTrikots" + i, 0);
			PlayerSecurePrefs.SetInt("iRadar" + i, MenuGameVars.iRadar[i]);
			PlayerSecurePrefs.SetInt("iHelp" + i, MenuGameVars.iHelp[i]);
			PlayerSecurePrefs.SetInt("iTactics" + i, MenuGameVars.iTactics[i]);
		}
		for (i = 0; i < 2; i++)
		{
			if (MenuGameVars.oOffside[i])
				PlayerSecurePrefs.SetInt("oOffside" + i, 1);
			else
				PlayerSecurePrefs.SetInt("oOffside" + i, 0);
			if (MenuGameVars.oPenalty[i])
				PlayerSecurePrefs.SetInt("oPenalty" + i, 1);
			else
				PlayerSecurePrefs.SetInt("oPenalty" + i, 0);
		}
		
		for (i = 0; i < 5; i++)
			PlayerSecurePrefs.SetInt("iPlayingTeams" + i, MenuGameVars.iPlayingTeams[i]);
		if (MenuGameVars.oTurnierInProgress)
			PlayerSecurePrefs.SetInt("TurnierInProgress", 1);
		else
			PlayerSecurePrefs.SetInt("TurnierInProgress", 0);
		PlayerSecurePrefs.SetInt("iTournamentSetting", MenuGameVars.iTournamentSetting);
		PlayerSecurePrefs.SetInt("iAmountTurnierTeams", MenuGameVars.iAmountTurnierTeams);
		// Only the first iAmountTurnierTeams entries are saved.
		for (i = 0; i < MenuGameVars.iAmountTurnierTeams; i++)
			PlayerSecurePrefs.SetInt("iTeamNoTurnier" + i, MenuGameVars.iTeamNoTurnier[i]);

		// The whole 8x6x2 group table and the 16x2 knockout table are written, with keys such as
		// "Tabelle3-5-1" and "TabelleKO7-0".
		for (i = 0; i < 8; i++)
		{
			for (t2 = 0; t2 < 6; t2++)
			{
				for (teams2 = 0; teams2 < 2; teams2++)
					PlayerSecurePrefs.SetInt("Tabelle" + i + "-" + t2 + "-" + teams2, MenuGameVars.Tabelle[i, t2, teams2]);
			}
		}
		for (i = 0; i < 16; i++)
		{
			for (t2 = 0; t2 < 2; t2++)
				PlayerSecurePrefs.SetInt("TabelleKO" + i + "-" + t2, MenuGameVars.TabelleKO[i, t2]);
		}
		
        // The music is deleted before any link is opened, the game quits or a scene changes.
        MenuMusicPlayer.Delete();

		// b1 records whether a link was opened. When set, it stops a quit from loading the demo
		// splash scene.
		bool b1 = false;
		bool b2 = false;
		bool b3 = false;
		
        if (Homepage)
        {
			b1 = true;
            Application.OpenURL(urlHP);
        }
		
		if (DownloadUpdate)
		{
			b1 = true;
			Application.OpenURL(MenuGameVars.sUpdateLink);
		}
		
		b2 = true;
        if (MenuGameVars.iLanguage == 0)
        {
            if (OtherGames)
			{
				b1 = true;
                Application.OpenURL(urlGamesAndroid);
			}
            if (OrderFull)
			{
				b1 = true;
                Application.OpenURL(urlBuyAndroid);
			}
        }
        else
        {
            if (OtherGames)
			{
				b1 = true;
                Application.OpenURL(urlGamesAndroidGer);
			}
            if (OrderFull)
			{
				b1 = true;
                Application.OpenURL(urlBuyAndroidGer);
			}
        }

        // On quit, a demo with a splash scene and no opened link loads that splash. Otherwise
        // oAllowQuitNow is set just before Application.Quit.
        if (Quit)
        {
			if (!b1 && MenuGameVars.oDemo && MenuGameVars.DemoSplashScreen.Length > 0)
                Application.LoadLevel(MenuGameVars.DemoSplashScreen);
			else
			{
				if(MenuGameVars.oDemo && !b3 && !b2 && MenuGameVars.ResetScreenX>0 && MenuGameVars.ResetScreenY>0)
					Screen.SetResolution(MenuGameVars.ResetScreenX, MenuGameVars.ResetScreenY, false);
				MenuGameVars.oAllowQuitNow=true;
                Application.Quit();
			}
		}
        else
        {
			// The mode flags are copied right before loading, so the next scene reads this
			// button's choice of mode.
			MenuGameVars.oTraining=Training;
			MenuGameVars.oTrainingElfmeter=Elfmeter;
			MenuGameVars.oTurnier=Turnier;
            Application.LoadLevel(scene);
        }
    }
}
