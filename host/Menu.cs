/*
 * Builds the demo splash screen and the main menu. Menu first marks a flag-texture object as a
 * prefab and hands it to the localization loader. When an update address is set, it also hangs the
 * update checker on that prefab. It then makes the menu root with its buttons, texts and music.
 * Labels are added last, in one pass over all the buttons.
 */
using System;
using UnityEngine;

public static partial class Host
{
	// The demo build starts with this splash; its GUI buttons lead into the menu or quit.
	static void Splash()
	{
		GameObject go = Obj("Splash");
		go.AddComponent<GUITexture>();
		SplashPreview s = go.AddComponent<SplashPreview>();
		s.SceneDemo = "menu";
		s.DemoSplashScreen = "";
		s.textStyle = new GUIStyle { fontSize = 16 };
		s.textStyleCenter = new GUIStyle { fontSize = 24 };
		s.textStyleButton = new GUIStyle { fontSize = 20 };
		// This is the component added two lines up, so GetComponent returns that same GUITexture.
		s.Background = go.GetComponent<GUITexture>();
	}

	static void Menu()
	{
		GameObject flaggen = Engine.Prefab(Obj("_FlaggenTexturen"));
		flaggen.AddComponent<MenuGameVars>().Flaggen = Blanks(46);

		GameObject loader = Obj("Loader");
		LocalizationDictionaryLoader l = loader.AddComponent<LocalizationDictionaryLoader>();
		l.languages = new[] { Data("English.txt"), Data("German.txt") };
		l.sceneIfFirstStart = "instructions";
		l.sceneIfTurnier = "tabelle";
		l._FlaggenTexturen = flaggen;
		loader.AddComponent<CreateTabelle>();

		GameObject menu = Obj("Menu");
		menu.AddComponent<AvoidQuitQuick>();
		menu.AddComponent<MobileInGameMenuEscape>().scene = "";
		menu.AddComponent<RemapMenuLoad>().scene = "remap";
		// An unset variable gives null, and both null and empty skip the update checker, so the
		// rest of the menu is built the same without it.
		string update = Environment.GetEnvironmentVariable("SOCCER_UPDATE_URL");
		if (!string.IsNullOrEmpty(update))
		{
			wwweb w = flaggen.AddComponent<wwweb>(); // once per start, with the prefab
			w.Link = update;
			w.CheckName = Application.productName;
			w.CheckDemo = true;
		}

		GameObject music = Obj("MenuMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<MenuMusicPlayer>();
		// Text hangs the label under the new ShowVersion object, and transform.parent climbs back
		// to that object, so ShowVersion sits on the holder rather than on the text. The next line
		// does the same for ShowRegName.
		Text("Version", "", Obj("ShowVersion")).transform.parent.gameObject.AddComponent<ShowVersion>();
		Text("RegName", "", Obj("ShowRegName")).transform.parent.gameObject.AddComponent<ShowRegName>();
		TextMesh demo = Text("DemoNote", "");
		demo.gameObject.AddComponent<MakeTextShadow>();
		demo.gameObject.AddComponent<DemoStart>().Txt = new[] { demo };
		demo.gameObject.AddComponent<DestroyButton>().destroyFullversion = true;
		demo.gameObject.AddComponent<XPositionByAspectRatio>();
		TextMesh note = Text("UpdateNote", "");
		DemoStart noteStart = note.gameObject.AddComponent<DemoStart>();
		noteStart.Txt = new[] { note };
		noteStart.UpdateText = true;
		note.gameObject.AddComponent<DestroyButton>().destroyNoUpdate = true;
		Obj("Ball").AddComponent<Pendel>();

		// Going by the last two arguments, the scene buttons form a column at x 0, from y 6 down
		// to -2 in steps of 2. The link buttons form a row at y -6, with x -10, 0 and 10.
		Button<LoadSceneOnActivation>("Training", "Training", menu, 0, 6).scene = "training";
		Button<LoadSceneOnActivation>("QuickGame", "Quick game", menu, 0, 4).scene = "quickgame";
		LoadSceneOnActivationTournament t = Button<LoadSceneOnActivationTournament>("Tournament", "Tournament", menu, 0, 2);
		t.sceneTIP = "tabelle";
		t.sceneNoT = "tournament";
		Button<LoadSceneOnActivation>("Options", "Options", menu, 0, 0).scene = "options";
		LoadSceneOnActivation manual = Button<LoadSceneOnActivation>("Manual", "Manual", menu, 0, -2);
		manual.scene = "manual";
		// The manual's back button returns to the screen that opened it.
		manual.gameObject.AddComponent<SetPreviousSceneForBackButton>();
		// Homepage, More games, Full version and Download each set one flag of
		// LoadSceneOnActivationStartGame, plus the scene menu. The Quit button sets only Quit.
		LoadSceneOnActivationStartGame hp = Button<LoadSceneOnActivationStartGame>("Homepage", "Homepage", menu, -10, -6);
		hp.Homepage = true;
		hp.scene = "menu";
		LoadSceneOnActivationStartGame other = Button<LoadSceneOnActivationStartGame>("OtherGames", "More games", menu, 0, -6);
		other.OtherGames = true;
		other.scene = "menu";
		LoadSceneOnActivationStartGame order = Button<LoadSceneOnActivationStartGame>("OrderFull", "Full version", menu, 10, -6);
		order.OrderFull = true;
		order.scene = "menu";
		LoadSceneOnActivationStartGame download = Button<LoadSceneOnActivationStartGame>("Download", "Download update", menu, 10, -4);
		download.DownloadUpdate = true;
		download.scene = "menu";
		download.gameObject.AddComponent<DestroyButton>().destroyNoUpdate = true;
		Button<LoadSceneOnActivationStartGame>("Quit", "Quit", menu, 0, -8).Quit = true;
		Button<OpenURLOnActivation>("Website", "Website", menu, -10, -4).url = "http://www.gamestudio.example";
		// This runs after every button exists, and each label key comes from the button object's
		// name: the QuickGame button gets menuQuickGame. A button added under the menu after this
		// loop would get no label, shadow or colour.
		foreach (MenuButtonWithHoverEffects b in menu.GetComponentsInChildren<MenuButtonWithHoverEffects>())
		{
			b.TextPlane.AddComponent<LocalizedMenuButtonText>().key = "menu" + b.name;
			b.TextPlane.AddComponent<MakeTextShadow>();
			b.TextPlane.AddComponent<MakeTextColor>();
		}
		OMobileDeleter pair = menu.AddComponent<OMobileDeleter>();
		pair.deleteWhenMobile = Text("ControlsDesktop", "", menu).gameObject;
		pair.deleteWhenNotMobile = Text("ControlsMobile", "", menu).gameObject;
		pair.deleteWhenMobile.AddComponent<LocalizedMenuButtonText>().key = "menuControlsDesktop";
		pair.deleteWhenNotMobile.AddComponent<LocalizedMenuButtonText>().key = "menuControlsMobile";
	}
}
