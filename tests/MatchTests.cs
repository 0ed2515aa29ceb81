using UnityEngine;
using Xunit;

public class MatchTests
{
	// A touch at the middle of a screen rectangle (a GUITexture's inset or a tap area).
	static string Touch(float x1, float y1, float x2, float y2, float seconds = 0.1f)
	{
		return "touch " + (int)((x1 + x2) / 2) + " " + (int)((y1 + y2) / 2) + " " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
	static string Touch(GUITexture t, float seconds = 0.1f) { Rect r = t.pixelInset; return Touch(r.x, r.y, r.x + r.width, r.y + r.height, seconds); }
	static JoystickTouchpadOwn Stick() { return GameObject.Find("JoystickMobile").GetComponent<JoystickTouchpadOwn>(); }
	static string TapPause() { Vector4 a = Stick().FireButtonBlind[2]; return Touch(a.x, a.y, a.z, a.w); }

	[Fact]
	public void AQuickGameFromItsScreenPlaysToTheFinalWhistle()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click QuickGame", "click Start", "wait 25");
		Assert.Contains("Clock: 0", Host.Show());
		for (int i = 0; i < 400 && !Host.Show().Contains("back to menu"); i++) Play.Do("wait 10");
		Assert.True(Game.oPause);
		Assert.True(Game.iZweiteHalbzeitExtraTimePenalty >= 8);
		// The demo counts the first goal only.
		Assert.InRange(Game.Spielstand[0] + Game.Spielstand[1], 0, 1);
		Assert.Contains("MainMenu/Result: " + Game.Spielstand[0] + " : " + Game.Spielstand[1], Host.Show());
		Play.Do("click Abort");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TouchesOnTheStickAndTheFireButtonMoveThePlayerAndKickTheBall()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click Training", "click Start");
		for (int i = 0; i < 60 && Game.iAction != 100; i++) Play.Do("wait 0.5");
		int p = Game.ballIsAttachedAtPlayer;
		Assert.InRange(p, 1, 10);
		float x = Game.Players[p].transform.position.x;
		Rect stick = Stick().JoystickPic.pixelInset;
		Play.Do(Touch(stick.x + stick.width / 2, stick.y, stick.x + stick.width, stick.y + stick.height, 1));
		Assert.True(Game.Players[p].transform.position.x > x + 3);
		Assert.Equal(p, Game.ballIsAttachedAtPlayer);
		float t = Time.time;
		Play.Do(Touch(Stick().FireButton[0]));
		Assert.True(Game.ShootTime >= t);
		Assert.NotEqual(p, Game.ballIsAttachedAtPlayer);
	}

	[Fact]
	public void ThePauseMenuContinuesAndAbortsToTheMenu()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click QuickGame", "click Start", "wait 20");
		Play.Do(TapPause());
		Assert.True(Game.oPause);
		Assert.Contains("Continue/TextPlane: continue game", Host.Show());
		Play.Do("click Continue");
		Assert.False(Game.oPause);
		Assert.Null(GameObject.Find("MainMenu"));
		Play.Do(TapPause(), "click Abort");
		Assert.Contains("ReallyAbort/TextPlane: really abort!", Host.Show());
		Play.Do("click ReallyAbort");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ATouchOnAPauseMenuButtonPressesIt()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click QuickGame", "click Start", "wait 20");
		Play.Do(TapPause());
		Assert.Contains("Tactics/TextPlane: Tactics: 4-2-4", Host.Show());
		// The pause camera looks along +z at the menu, so a button's offset from it is its place on the screen.
		Camera cam = Camera.main;
		Vector3 d = GameObject.Find("Tactics").transform.position - cam.transform.position;
		float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
		Play.Do("touch " + (int)(Screen.width / 2f * (1 + d.x / w)) + " " + (int)(Screen.height / 2f * (1 + d.y / h)));
		Assert.True(Game.oDefend[0]);
		Assert.Contains("Tactics/TextPlane: Tactics: 4-2-4 Def", Host.Show());
	}
}
