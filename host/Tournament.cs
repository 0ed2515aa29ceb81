/*
 * Builds the tournament setup screen, the group-table screen and the knockout screen. Each table
 * screen puts its table component on a CameraPosition object and fills that component's arrays
 * with flag renderers and score texts in a fixed index order. It then calls Players for the shared
 * play, menu and new-tournament buttons and the out-of-tournament note.
 */
using UnityEngine;

public static partial class Host
{
	// A new tournament: the player's team, the kind of tournament, the match options, the start. While
	// one runs, the team and the kind are locked; it can be continued, or dropped for a new one.
	static void Tournament()
	{
		GameObject menu = Obj("Setup");
		TeamChooser c = Chooser("", 2, menu, -8);
		// Each arrow under the chooser gets an EnableButton whose ChangeColor is the arrow's own
		// hover ImagePlane. This relies on every arrow carrying a MenuButtonWithHoverEffects.
		foreach (TeamChooserChangerButton arrow in c.GetComponentsInChildren<TeamChooserChangerButton>())
			arrow.gameObject.AddComponent<EnableButton>().ChangeColor = arrow.GetComponent<MenuButtonWithHoverEffects>().ImagePlane;
		c.playerPreview.gameObject.AddComponent<MovePrevPlayer>();
		OptionMenuButtonTournament kind = Option<OptionMenuButtonTournament>("Tournament", menu, -8, -6);
		kind.tournamentSetting = TournamentValues;
		kind.gameObject.AddComponent<CreateTabelle>();
		kind.GetComponent<MenuButtonWithHoverEffects>().disabledTIP = true;
		ModeOptions(2, menu, 16, 8);
		// Start and New share the spot (0, -10) and both reset the tournament. They carry opposite
		// HideButton.TIP values, while Continue carries DestroyButton.destroyNotTIP.
		LoadSceneOnActivationTurnier start = Button<LoadSceneOnActivationTurnier>("Start", Localization.Get("tourStart", "New tournament"), menu, 0, -10);
		start.gameObject.AddComponent<CreateTabelle>();
		start.resetTurnier = true;
		start.ownAlwaysHome = true;
		start.scene = "tabelle";
		start.gameObject.AddComponent<SetPreviousSceneForBackButton>().Turnier = true;
		start.gameObject.AddComponent<HideButton>().TIP = true;
		LoadSceneOnActivationTurnier reset = Button<LoadSceneOnActivationTurnier>("New", Localization.Get("tourNewTournament", "New tournament"), menu, 0, -10);
		reset.gameObject.AddComponent<CreateTabelle>();
		reset.resetTurnier = true;
		reset.scene = "tournament";
		reset.gameObject.AddComponent<HideButton>().TIP = false;
		LoadSceneOnActivationTabelleFirstView goOn = Button<LoadSceneOnActivationTabelleFirstView>("Continue", Localization.Get("tourContinue", "Continue tournament"), menu, 10, -10);
		goOn.scene = "tabelle";
		goOn.sceneKO = "tabelleKO";
		goOn.gameObject.AddComponent<DestroyButton>().destroyNotTIP = true;
		Button<LoadSceneOnActivationStartGame>("Back", Localization.Get("back", "Back"), menu, -10, -10).scene = "menu";
	}

	// The group tables, four groups a page, with the knockout places once they are drawn.
	static void Tabelle()
	{
		GameObject cam = Obj("CameraPosition");
		Tabelle_Vorrunde t = cam.AddComponent<Tabelle_Vorrunde>();
		// The sizes follow the layout below. Four boards of 12 slots each (6 matches, home and
		// away) give 48 flags and 48 scores, and four teams per board give 16 point texts.
		t.Teams = new Renderer[48];
		t.Scores = new TextMesh[48];
		t.Points = new TextMesh[16];
		GameObject[] boards = new GameObject[4];
		for (int b = 0; b < 4; b++)
		{
			// b % 2 picks the column and b / 2 the row, so boards 1 to 4 sit at (-6, 8), (6, 8),
			// (-6, -1) and (6, -1).
			boards[b] = Obj("Group" + (b + 1), cam, b % 2 * 12 - 6, 8 - b / 2 * 9);
			for (int k = 0; k < 12; k++)
			{
				// Slot k of board b lands at index b * 12 + k. For example, b = 1 and k = 5 give
				// index 17, named match3 away. Its flag is at (3, -2) and its score at (2, -2),
				// one row down per match.
				string side = "match" + (k / 2 + 1) + (k % 2 == 0 ? " home" : " away");
				t.Teams[b * 12 + k] = Obj(side + " flag", boards[b], k % 2 * 3, -k / 2).AddComponent<Renderer>();
				t.Scores[b * 12 + k] = Text(side, "", boards[b], 1 + k % 2, -k / 2);
			}
			for (int k = 0; k < 4; k++) t.Points[b * 4 + k] = Text("team" + (k + 1) + " points", "", boards[b], 5, -k);
		}
		// The shadow fields get the very same array objects as the main ones, so a write through
		// either reaches the same TextMesh.
		t.ScoresShadow = t.Scores;
		t.PointsShadow = t.Points;
		t.Winners = new Renderer[8];
		t.GruppSiegAz = new TextMesh[8];
		for (int k = 0; k < 8; k++)
		{
			// The qualifier flags start hidden and run down the right side at x 14, from y 8 to -6
			// in steps of 2.
			t.Winners[k] = Obj("Qualified" + (k + 1) + " flag", cam, 14, 8 - k * 2).AddComponent<Renderer>();
			t.Winners[k].enabled = false;
			t.GruppSiegAz[k] = Text("Qualified" + (k + 1), "", cam, 13, 8 - k * 2);
		}
		t.GruppSiegAzShadow = t.GruppSiegAz;
		TextMesh info = Text("EMInfo", "", cam, -6, -2);
		t.EMHidePage2 = new[] { boards[2], boards[3] };
		t.EMShowPage2 = new[] { info.gameObject };
		t.EMText = new[] { info };

		GameObject menu = Obj("Buttons");
		t.PreviousButton = Button<LoadSceneOnActivationTabelle>("Previous", Localization.Get("tourPrevious", "Previous page"), menu, -10, -10).gameObject;
		t.PreviousButton.GetComponent<LoadSceneOnActivationTabelle>().PreviousButton = true;
		Button<LoadSceneOnActivationTabelle>("Next", Localization.Get("tourNext", "Next page"), menu, 10, -10).scene = "tabelleKO";
		// Redraw repeats Start's settings (reset, own team always home, scene tabelle,
		// HideButton.TIP true), but from the group-table screen.
		LoadSceneOnActivationTurnier redraw = Button<LoadSceneOnActivationTurnier>("Redraw", Localization.Get("tourRedraw", "Draw again"), menu, -10, -13);
		redraw.gameObject.AddComponent<CreateTabelle>();
		redraw.resetTurnier = true;
		redraw.ownAlwaysHome = true;
		redraw.scene = "tabelle";
		redraw.gameObject.AddComponent<HideButton>().TIP = true;
		Players(cam, menu);
	}

	// The knockout rounds, the third place, the final and the cup.
	static void TabelleKO()
	{
		GameObject cam = Obj("CameraPosition");
		Tabelle_KO t = cam.AddComponent<Tabelle_KO>();
		t.TabellenWMEM = new[] { Obj("Board32", cam), Obj("Board24", cam) };
		foreach (GameObject board in t.TabellenWMEM) board.AddComponent<Renderer>().enabled = false;
		t.Teams = new Renderer[32];
		t.Scores = new TextMesh[32];
		for (int k = 0; k < 32; k++)
		{
			int i = k / 2;
			// The pair index i = k / 2 names the match: 0 to 7 are Last16 1 to 8, 8 to 11 are
			// Quarter 1 to 4, 12 and 13 are Semi 1 and 2, 14 is Third place and 15 is Final. For
			// example, k = 25 gives i = 12, Semi 1 away, with its flag at (8, 3) and its score at
			// (8, 4).
			string match = (i < 8 ? "Last16 " + (i + 1) : i < 12 ? "Quarter " + (i - 7) : i < 14 ? "Semi " + (i - 11) : i == 14 ? "Third place" : "Final") + (k % 2 == 0 ? " home" : " away");
			t.Teams[k] = Obj(match + " flag", cam, i * 2 - 16, k % 2 * 3).AddComponent<Renderer>();
			t.Teams[k].enabled = false;
			t.Scores[k] = Text(match, "", cam, i * 2 - 16, k % 2 * 3 + 1);
		}
		t.ScoresShadow = t.Scores;
		t.Winners = new Renderer[3];
		string[] podium = { "Champion", "Runner-up", "Third" };
		// The champion, runner-up and third flags sit at x 0, 3 and 6, y 8, and all start hidden.
		for (int k = 0; k < 3; k++)
		{
			t.Winners[k] = Obj(podium[k] + " flag", cam, k * 3, 8).AddComponent<Renderer>();
			t.Winners[k].enabled = false;
		}
		t.Ergebnis = new[] { Obj("Podium", cam, 3, 6).AddComponent<Renderer>(), Obj("Cup", cam, 3, 10).AddComponent<Renderer>() };
		foreach (Renderer r in t.Ergebnis) r.enabled = false;
		t.PokalWMEMMat = Mats(2);

		GameObject menu = Obj("Buttons");
		Button<LoadSceneOnActivation>("Groups", Localization.Get("tourGroups", "Group tables"), menu, -10, -10).scene = "tabelle";
		Players(cam, menu);
	}

	// The play button for the player's next match, the menu and a new tournament; once the player is
	// out, a note instead of the play button.
	static void Players(GameObject cam, GameObject menu)
	{
		LoadSceneOnActivationStartGame play = Button<LoadSceneOnActivationStartGame>("Play", Localization.Get("tourPlay", "Play next match"), menu, 0, -10);
		play.Turnier = true;
		play.CalculateScore = true;
		play.scene = "game";
		Button<LoadSceneOnActivationStartGame>("Menu", Localization.Get("tourMenu", "Menu"), menu, 0, -13).scene = "menu";
		Button<LoadSceneOnActivation>("NewTournament", Localization.Get("tourNewTournament", "New tournament"), menu, 10, -13).scene = "tournament";
		TextMesh note = Text("Out", "You are out of the tournament.", cam, 0, -8);
		LocalizedMenuButtonTextDouble d = note.gameObject.AddComponent<LocalizedMenuButtonTextDouble>();
		d.key = "tourOut";
		d.keyB = "tourOver";
		// TurnierPlayersFind gets the note to enable and the play button to disable, and an empty
		// disableButton array rather than null.
		TurnierPlayersFind f = cam.AddComponent<TurnierPlayersFind>();
		f.enableDisableIfOut = true;
		f.enableIfOut = new[] { note.gameObject };
		f.disableIfOut = new[] { play.gameObject };
		f.disableButton = new GameObject[0];
		// The note starts inactive, so its components get no Awake until something activates it.
		note.gameObject.SetActive(false);
	}
}
