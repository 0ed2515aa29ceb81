using UnityEngine;

public static partial class Host
{
	// Training: one team, its options, and the start of a training or a penalty training.
	static void Training()
	{
		GameObject menu = Obj("Training");
		Chooser("", 0, menu, -8);
		ModeOptions(0, menu, 12, 8);
		StartButton("Start", menu, 0, -6).Training = true;
		LoadSceneOnActivationStartGame penalty = StartButton("Penalty", menu, 0, -8);
		penalty.Training = true;
		penalty.Elfmeter = true;
		Button<LoadSceneOnActivation>("Back", Localization.Get("back", "Back"), menu, 0, -10).scene = "menu";
	}

	// Quick game: own team and opponent, the options, and the start.
	static void QuickGame()
	{
		GameObject menu = Obj("QuickGame");
		TeamChooser own = Chooser("Own", 1, menu, -8);
		Chooser("Opp", 1, menu, 4).otherTeamChooser = own;
		ModeOptions(1, menu, 16, 8);
		StartButton("Start", menu, 0, -8).QuickGame = true;
		Button<LoadSceneOnActivation>("Back", Localization.Get("back", "Back"), menu, 0, -10).scene = "menu";
	}

	/// <summary>
	/// A team chooser at x with its flags (left, current, right), name label, shirt preview,
	/// strength bar and arrow buttons; the names start with the given prefix.
	/// </summary>
	public static TeamChooser Chooser(string prefix, int trSchTou, GameObject parent, float x)
	{
		GameObject go = Obj(prefix + "TeamChooser", parent, x, 4);
		TeamChooser c = go.AddComponent<TeamChooser>();
		c.TrSchTou = trSchTou;
		c.chooseMyTeam = prefix != "Opp";
		c.left = Obj(prefix + "FlagLeft", go, -3).AddComponent<Renderer>();
		c.current = Obj(prefix + "Flag", go).AddComponent<Renderer>();
		c.right = Obj(prefix + "FlagRight", go, 3).AddComponent<Renderer>();
		GameObject name = Text(prefix + "TeamName", "", go, 0, -2).gameObject;
		name.AddComponent<MakeTextShadow>();
		c.teamName = name.AddComponent<AbstractOptionMenuButton>();
		c.teamName.usePre = false;
		GameObject preview = Obj(prefix + "Shirt", go, 0, -4);
		preview.AddComponent<Renderer>();
		c.playerPreview = preview.AddComponent<TeamChooserPlayerPreview>();
		c.playerPreview.mainTrikots = Blanks(2);
		c.playerPreview.otherTrikots = Blanks(2);
		c.playerPreview.TrSchTou = trSchTou;
		GameObject bar = Obj(prefix + "Strength", go, 0, -6);
		bar.transform.localScale = new Vector3(6, 0.5f, 1);
		bar.AddComponent<Renderer>();
		c.strengthDisplay = bar.AddComponent<TeamStrengthDisplay>();
		Button<TeamChooserChangerButton>(prefix + "Left", "<", go, -6, 0).chooser = c;
		TeamChooserChangerButton right = Button<TeamChooserChangerButton>(prefix + "Right", ">", go, 6, 0);
		right.chooser = c;
		right.right = true;
		return c;
	}

	/// <summary>A start button: saves the settings and loads the game; it also marks the mode this screen sets up.</summary>
	static LoadSceneOnActivationStartGame StartButton(string name, GameObject parent, float x, float y)
	{
		LoadSceneOnActivationStartGame s = Button<LoadSceneOnActivationStartGame>(name, Localization.Get(parent.name + name, name), parent, x, y);
		s.scene = "game";
		SetPreviousSceneForBackButton p = s.gameObject.AddComponent<SetPreviousSceneForBackButton>();
		p.Training = parent.name == "Training";
		p.SchnellesSpiel = parent.name == "QuickGame";
		return s;
	}
}
