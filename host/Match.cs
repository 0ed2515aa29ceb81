using UnityEngine;

public static partial class Host
{
	// The match. "CameraPosition" is the camera rig with all match scripts; CameraCheckBorders
	// starts the match once the border lines come into view. The on-screen controls are laid out
	// for the 960x640 default screen with the stick on the left (the script scales them to the
	// screen and flips them for the joystick options "right"); the tap areas along the top are team
	// info (left), zoom (middle) and pause (right).
	static void Match()
	{
		GameObject Seen(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			GameObject go = Obj(name, parent, x, y, z);
			go.AddComponent<Renderer>();
			return go;
		}
		GameObject info = Obj("DemoHinweis");
		FirstGameInfo fi = info.AddComponent<FirstGameInfo>();
		fi.InfoLine = Text("InfoLine", "", info);
		fi.InfoLineShadow = Text("Text Shadow", "", info);
		GameObject demo = Obj("DemoLabel");
		Text("DemoText", "Demo", demo);
		LocalizedMenuButtonDeleteFull dl = demo.AddComponent<LocalizedMenuButtonDeleteFull>();
		dl.key = "gameDemo";
		dl.deleteFull = true;
		dl.deleteOnPause = true;
		Obj("Frames").AddComponent<ShowFrames>();

		// The player prefab: the foot ahead of the body, the run-on target further ahead.
		GameObject pp = Obj("PrefabPlayer");
		Player p = pp.AddComponent<Player>();
		p.Fuss = Obj("Fuss", pp, 0, 0, 0.8f).transform;
		p.Direction = Obj("Direction", pp, 0, 0, 4).transform;
		p.AnimModel = Obj("AnimModel", pp);
		p.AnimModel.AddComponent<Animation>();
		p.RenderModel = Seen("RenderModel", p.AnimModel);
		p.RenderHair = Seen("RenderHair", p.AnimModel);
		p.Shadow = Seen("Shadow", pp);
		p.AbseitsObj = Seen("AbseitsObj", pp);
		p.GelbObj = Seen("GelbObj", pp);
		p.YellowRed = Mats(2);
		Engine.Prefab(pp);

		// The ball rig: the ball flies along BallPosition, a child of the launch point.
		GameObject rig = Obj("Abschussposition");
		GameObject ballPos = Obj("BallPosition", rig);
		GameObject ball = Seen("Ball");
		GameObject target = Seen("BallZielPunkt");
		GameObject dummy = Obj("TransformDummy");
		GameObject steuerbar = Seen("PlayerSteuerbar");
		// The free-kick wall: the anchor on the ball looks at the goal, takers behind it, the wall 9.15 ahead.
		Transform[] mauer = new Transform[7];
		mauer[0] = Obj("Mauer").transform;
		mauer[1] = Obj("Mauer1", mauer[0].gameObject, -0.5f, 0, -1.4f).transform;
		mauer[2] = Obj("Mauer2", mauer[0].gameObject, 0.5f, 0, -1.4f).transform;
		for (int i = 3; i < 7; i++) mauer[i] = Obj("Mauer" + i, mauer[0].gameObject, i - 4.5f, 0, 9.15f).transform;
		GUIText score = Obj("Score").AddComponent<GUIText>();
		GUIText clock = Obj("Clock").AddComponent<GUIText>();
		AudioClip clip = new AudioClip();

		// The on-screen stick with its knob, the pass and shoot buttons and the three tap areas.
		GameObject joy = Obj("JoystickMobile");
		JoystickTouchpadOwn j = joy.AddComponent<JoystickTouchpadOwn>();
		j.JoystickPic = joy.AddComponent<GUITexture>();
		j.JoystickPic.pixelInset = new Rect(20, 20, 200, 200);
		j.OrientButton = Obj("JoystickKnob", joy).AddComponent<GUITexture>();
		j.OrientButton.pixelInset = new Rect(0, 0, 80, 80);
		j.OrientButtonRadius = 60;
		j.FireButton = new[] { Obj("ButtonPass", joy).AddComponent<GUITexture>(), Obj("ButtonShoot", joy).AddComponent<GUITexture>() };
		j.FireButton[0].pixelInset = new Rect(700, 30, 110, 110);
		j.FireButton[1].pixelInset = new Rect(830, 110, 110, 110);
		j.FireButtonRadius = new[] { 55, 55 };
		j.FireButtonBlind = new[] { new Vector4(0, 560, 200, 640), new Vector4(380, 560, 580, 640), new Vector4(760, 560, 960, 640) };
		j.FireButtonBlindAlsoFlipSides = new bool[3];
		j.FireButtonSwitchTexture = Blanks(8);
		j.switchTextureEnabled = true;
		j.touchPad = true;
		j.isFixed = true;
		j.allowFlip = true;
		Obj("EscapeMenu").AddComponent<MobileInGameMenuEscapeInGame>();

		// The pause menu, laid flat like a plane: Game turns it to face the pause camera, so local
		// -x is screen right and local -z screen up.
		GameObject pause = Obj("MenuInGame");
		GameObject main = Obj("MainMenu", pause);
		MenuGame mg = main.AddComponent<MenuGame>();
		mg.Team1 = Seen("Team1", main, 8, 0, -8);
		mg.Team2 = Seen("Team2", main, -8, 0, -8);
		mg.TextGoal = Text("Result", "", main, 0, 0, -8);
		mg.TextGoalShadow = Text("Text Shadow", "", main, 0, 0, -8);
		mg.InfoLine = Text("Info", "", main, 0, 0, -4);
		mg.InfoLineShadow = Text("Text Shadow", "", main, 0, 0, -4);
		mg.Pokal = Seen("Pokal", main, 0, 0, -8).GetComponent<Renderer>();
		mg.Pokal.enabled = false;
		mg.PokalWMEMMat = Mats(2);
		T PauseButton<T>(string name, float z, out TextMesh[] label) where T : Component
		{
			T b = Button<T>(name, "", main);
			b.transform.localPosition = new Vector3(0, 0, z);
			b.transform.localScale = new Vector3(10, 0.1f, 2);
			label = new[] { b.GetComponent<MenuButtonWithHoverEffects>().TextPlane.GetComponent<TextMesh>(), Text("Text Shadow", "", b.gameObject) };
			return b;
		}
		mg.ButtonContinue = PauseButton<ButtonContinue>("Continue", 0, out mg.ButtonTextContinue).gameObject;
		ButtonDef def = PauseButton<ButtonDef>("Tactics", 4, out mg.ButtonTextDef);
		def.MainMenu = main;
		mg.ButtonTactics = def.gameObject;
		EnableAndShowButton abort = PauseButton<EnableAndShowButton>("Abort", 8, out mg.ButtonTextMenu);
		ExecuteIfTurnierAbort really = PauseButton<ExecuteIfTurnierAbort>("ReallyAbort", 12, out mg.ButtonTextMenuReally);
		really.scene = "menu";
		really.sceneTurnier = "tabelle";
		really.gameObject.SetActive(false);
		abort.ShowButtons = new[] { really.gameObject };
		abort.HideButtons = new[] { abort.gameObject };
		abort.scene = "menu";
		abort.sceneIfTurnier = "tabelle";
		abort.ifFullTimeOver = true;
		MobileTouch touch = main.AddComponent<MobileTouch>();
		// Not the tactics button: penalty training destroys it.
		touch.myButtons = new[] { mg.ButtonContinue, abort.gameObject, really.gameObject };
		touch.showButtons = true;
		Engine.Prefab(pause);

		// The border lines: along the left side line and behind both goals.
		GameObject left = Seen("BorderLeft", null, -35.5f);
		left.transform.localScale = new Vector3(1, 1, 110);
		GameObject top = Seen("BorderTop", null, 0, 0, 55);
		top.transform.localScale = new Vector3(70, 1, 1);
		GameObject bottom = Seen("BorderBottom", null, 0, 0, -55);
		bottom.transform.localScale = new Vector3(70, 1, 1);

		// The rig is made last, so the border check that may start the match at once wakes last.
		GameObject cam = Obj("CameraPosition", null, 0, 10, 0);
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(70, 0, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		Game g = cam.AddComponent<Game>();
		g.enabled = false;
		g.PrefabPlayer = pp;
		g.Tactics = Data("Tactics.txt");
		g.TransformDummy = dummy.transform;
		g.AbschussPosition = rig.transform;
		g.BallAuftreffPunkt = target.transform;
		g.BallPosZukunft = Obj("BallPosZukunft", ballPos).transform;
		g.Mauer = mauer;
		g.PlayerSteuerbar = steuerbar.transform;
		g.PlayerAnspielbar = Seen("PlayerAnspielbar").transform;
		g.BallPositionMarker = Seen("BallPositionMarker").transform;
		g.PreviewGoalShot = Seen("PreviewGoalShot");
		g.GUIs = new[] { score, clock };
		g.MenuInGame = pause;
		g.PlayerMatHair = Mats(8);
		g.PlayerMatTrikot = Mats(4);
		g.PlayerTexTrikotGoalie = Blanks(4);
		g.PlayerTexTrikot = Blanks(46);
		g.PlayerTexTrikotErsatz = Blanks(46);
		g.PlayerTexTrikotSimple = Blanks(4);
		g.BallTexturFinal = Blank();
		g.BallRenderer = ball.GetComponent<Renderer>();
		g.ParticleAfterTouch = Obj("ParticleAfterTouch").AddComponent<ParticleSystem>();
		g.ParticleAfterTouchMini = Obj("ParticleAfterTouchMini").AddComponent<ParticleSystem>();
		g.ParticleBallSmoke = Obj("ParticleBallSmoke").AddComponent<ParticleEmitter>();
		g.SoundAfterTouch = g.PfiffKurz = g.PfiffLang = g.SoundTor = g.SoundFoul = g.SoundFoulMini = g.SoundBall = g.SoundEinwurf = g.SoundBallTor = g.SoundTorwartAbPrall = clip;
		BallPhysics bp = cam.AddComponent<BallPhysics>();
		bp.Ball = ball;
		bp.Shadow = Seen("BallShadow");
		bp.BallPosition = ballPos.transform;
		bp.Abschussposition = rig.transform;
		bp.AttachedTo = rig.transform;
		bp.BallZielPunkt = target.transform;
		bp.TransformDummy = dummy.transform;
		bp.BallDopser = bp.SoundChanceVertan = clip;

		// The info strip (direction arrow, both flags, both colour bars), score and clock, the
		// tap hints and the radar.
		GUIInfo gi = cam.AddComponent<GUIInfo>();
		gi.GUITeams = new GUITexture[5];
		for (int i = 0; i < 5; i++)
		{
			gi.GUITeams[i] = Obj("InfoStrip" + i).AddComponent<GUITexture>();
			gi.GUITeams[i].pixelInset = new Rect(2, 0, i == 0 ? 32 : 48, i < 3 ? 32 : 8);
		}
		gi.GUIAnzeige = new[] { score, clock };
		gi.GUITapInfos = new GUITexture[3];
		for (int i = 0; i < 3; i++)
		{
			gi.GUITapInfos[i] = Obj("TapInfo" + i).AddComponent<GUITexture>();
			gi.GUITapInfos[i].pixelInset = new Rect(0, 0, 64, 32);
		}
		gi.GUITapPauseD = Blank();
		gi.TexArrow = Blanks(3);
		gi.FontSize = new[] { 14, 18, 24 };
		gi.GUIFeld = Obj("RadarField").AddComponent<GUITexture>();
		gi.GUIFeld.pixelInset = new Rect(10, 0, 64, 100);
		gi.GUIPlayer = new GUITexture[22];
		for (int i = 0; i < 22; i++)
		{
			gi.GUIPlayer[i] = Obj("RadarPlayer" + i).AddComponent<GUITexture>();
			gi.GUIPlayer[i].pixelInset = new Rect(0, 0, 4, 4);
		}
		gi.GUIBall = Obj("RadarBall").AddComponent<GUITexture>();
		gi.GUIBall.pixelInset = new Rect(0, 0, 4, 4);
		Hints h = cam.AddComponent<Hints>();
		h.Texturen = Blanks(2);
		h.Objekt = Seen("HintBanner");
		h.PlayerSteuerbar = steuerbar;
		GOAL goal = cam.AddComponent<GOAL>();
		goal.Texturen = Blanks(4);
		goal.Objekt = Seen("GoalBanner");
		goal.ParticleGoal = Obj("ParticleGoal").AddComponent<ParticleSystem>();
		Karte k = cam.AddComponent<Karte>();
		k.Objekt = Seen("CardBanner");
		k.Tex = Blanks(5);
		CameraMovement cm = cam.AddComponent<CameraMovement>();
		cm.enabled = false;
		cm.ballPosition = ballPos.transform;
		cm.heightY = 10;
		CameraCheckBorders cb = cam.AddComponent<CameraCheckBorders>();
		cb.leftBorder = left.transform;
		cb.topBorder = top.transform;
		cb.bottomBorder = bottom.transform;
	}
}
