using UnityEngine;

public static partial class Host
{
	// The value lists of the option buttons, in the order the game reads the values. The words are
	// keys of the language files.
	public static string[] DifficultyValues = { "leicht, langsam", "leicht, normal", "leicht, schnell", "normal, langsam", "normal, normal", "normal, schnell", "schwer, langsam", "schwer, normal", "schwer, schnell" };
	public static string[] SpeedValues = { "langsam", "normal", "schnell" };
	public static string[] DirectionValues = { "nach oben", "nach unten", "wechselnd" };
	public static string[] DrawValues = { "Unentschieden bleibt", "Verlängerung", "Elfmeterschießen", "Verlängerung + Elfmeterschießen" };
	public static string[] DurationValues = { "2x2 min", "2x3 min", "2x5 min", "2x8 min" };
	public static string[] GraphicsValues = { "niedrig", "mittel", "hoch" };
	public static string[] HelpValues = { "aus", "leichtes Tor", "leichtes Tor + Anzeige", "leichte Flanke", "leichte Flanke + Anzeige", "leichtes Tor & Flanke", "leichtes Tor & Flanke + Anzeige" };
	public static string[] JoystickValues = { "rechts klein", "links klein", "rechts groß", "links groß" };
	public static string[] MusicValues = { "aus", "leise", "mittel", "laut" };
	public static string[] PlayersizeValues = { "klein", "normal", "groß" };
	public static string[] RadarValues = { "aus", "klein", "normal", "groß" };
	public static string[] TacticsValues = { "4-2-4 Angriff", "4-2-4 Verteidigung", "4-3-3 Angriff", "4-3-3 Verteidigung", "4-4-2 Angriff", "4-4-2 Verteidigung", "5-3-2 Angriff", "5-3-2 Verteidigung" };
	public static string[] TournamentValues = { "WM fest", "WM gelost", "EM fest", "EM gelost" };

	// The settings that hold one value for the whole game.
	static void Options()
	{
		GameObject menu = Obj("Options");
		Option<OptionMenuButtonSound>("Sound", menu, 0, 8);
		Option<OptionMenuButtonMusic>("Music", menu, 0, 6).levels = MusicValues;
		Option<OptionMenuButtonGraphics>("Graphics", menu, 0, 4).levels = GraphicsValues;
		Option<OptionMenuButtonPlayersize>("Playersize", menu, 0, 2).sizes = PlayersizeValues;
		Option<OptionMenuButtonJoystick>("Joystick", menu, 0, 0).positions = JoystickValues;
		Option<OptionMenuButtonDraw>("Draw", menu, 0, -2).settings = DrawValues;
		DestroyButton desktop = Option<OptionMenuButtonResolution>("Resolution", menu, 0, -4).gameObject.AddComponent<DestroyButton>();
		desktop.destroyMobile = true;
		desktop.doAtAwake = true;
		Button<LoadSceneOnActivationSwitchGraphics>("Back", Localization.Get("back", "Back"), menu, 0, -8).scene = "menu";
	}

	/// <summary>
	/// The options kept per mode (trSchTou 0 training, 1 quick game, 2 tournament) in a column from
	/// x, y down; offside and penalty only for the quick game and tournament, with their own index.
	/// </summary>
	public static void ModeOptions(int trSchTou, GameObject parent, float x, float y)
	{
		OptionMenuButtonDifficulty d = Option<OptionMenuButtonDifficulty>(trSchTou == 0 ? "Speed" : "Difficulty", parent, x, y);
		d.levels = trSchTou == 0 ? SpeedValues : DifficultyValues;
		d.TrSchTou = trSchTou;
		OptionMenuButtonDuration du = Option<OptionMenuButtonDuration>("Duration", parent, x, y - 2);
		du.durations = DurationValues;
		du.TrSchTou = trSchTou;
		OptionMenuButtonDirection di = Option<OptionMenuButtonDirection>("Direction", parent, x, y - 4);
		di.directions = DirectionValues;
		di.TrSchTou = trSchTou;
		OptionMenuButtonTactics t = Option<OptionMenuButtonTactics>("Tactics", parent, x, y - 6);
		t.tactics = TacticsValues;
		t.TrSchTou = trSchTou;
		OptionMenuButtonHelp h = Option<OptionMenuButtonHelp>("Help", parent, x, y - 8);
		h.levels = HelpValues;
		h.TrSchTou = trSchTou;
		OptionMenuButtonRadar r = Option<OptionMenuButtonRadar>("Radar", parent, x, y - 10);
		r.levels = RadarValues;
		r.TrSchTou = trSchTou;
		Option<OptionMenuButtonTrikots>("Trikots", parent, x, y - 12).TrSchTou = trSchTou;
		if (trSchTou == 0) return;
		Option<OptionMenuButtonOffside>("Offside", parent, x, y - 14).TrSchTou = trSchTou - 1;
		Option<OptionMenuButtonPenalty>("Penalty", parent, x, y - 16).TrSchTou = trSchTou - 1;
	}

	/// <summary>An option button: its label, with a shadow, starts with the translated name of the option.</summary>
	public static T Option<T>(string name, GameObject parent, float x, float y) where T : Component
	{
		T o = Button<T>(name, Localization.Get("option" + name, name + ":") + " ", parent, x, y);
		o.GetComponent<MenuButtonWithHoverEffects>().TextPlane.AddComponent<MakeTextShadow>();
		return o;
	}
}
