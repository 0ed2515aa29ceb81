/*
 * Plays match scenes through the menus and checks full time, touch steering and kicking, and the
 * pause menu. Touches are either aimed via Play.Touch from Host.Show's text listing of the screen,
 * or computed from world positions. Outcomes are read from static Game fields such as oPause,
 * Spielstand and ballIsAttachedAtPlayer.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
	static void TapPause() { Play.Touch(Host.Show(), "\"pause\""); }

	[Fact]
	public void AQuickGameFromItsScreenPlaysToTheFinalWhistle()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click QuickGame", "click Start", "wait 25");
		Assert.Contains("Clock: 0", Host.Show());
		Play.PlayUntil("back to menu");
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
		// Waits in half-second steps, for at most 30 seconds, until Game.iAction reaches 100.
		// After that, some player from 1 to 10 must hold the ball.
		for (int i = 0; i < 60 && Game.iAction != 100; i++) Play.Do("wait 0.5");
		int p = Game.ballIsAttachedAtPlayer;
		Assert.InRange(p, 1, 10);
		float x = Game.Players[p].transform.position.x;
		// The places come from what the screen shows: right of the stick's centre steers right.
		Play.Touch(Host.Show(), "\"stick\"", 30, "1");
		Assert.True(Game.Players[p].transform.position.x > x + 3);
		Assert.Equal(p, Game.ballIsAttachedAtPlayer);
		float t = Time.time;
		Play.Touch(Host.Show(), "\"pass\"");
		// A ShootTime at or after the tap shows the kick happened during this touch. The ball
		// leaving player p shows it was played away.
		Assert.True(Game.ShootTime >= t);
		Assert.NotEqual(p, Game.ballIsAttachedAtPlayer);
	}

	[Fact]
	public void ThePauseMenuContinuesAndAbortsToTheMenu()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click QuickGame", "click Start", "wait 20");
		TapPause();
		Assert.True(Game.oPause);
		Assert.Contains("Continue/TextPlane: continue game", Host.Show());
		Play.Do("click Continue");
		Assert.False(Game.oPause);
		Assert.Null(GameObject.Find("MainMenu"));
		TapPause();
		Play.Do("click Abort");
		Assert.Contains("ReallyAbort/TextPlane: really abort!", Host.Show());
		Play.Do("click ReallyAbort");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ATouchOnAPauseMenuButtonPressesIt()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click QuickGame", "click Start", "wait 20");
		TapPause();
		Assert.Contains("Tactics/TextPlane: Tactics: 4-2-4", Host.Show());
		// The pause camera looks along +z at the menu, so a button's offset from it is its place on the screen.
		Camera cam = Camera.main;
		Vector3 d = GameObject.Find("Tactics").transform.position - cam.transform.position;
		float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
		// Inverts the stub's Camera.ScreenPointToRay, so a button at offset d lands at width/2 ×
		// (1 + d.x / w). For example, with orthographicSize 5 on an 800 × 600 screen, w is about
		// 6.67, so d.x = 3.33 gives x = 400 × 1.5 = 600.
		Play.Do("touch " + (int)(Screen.width / 2f * (1 + d.x / w)) + " " + (int)(Screen.height / 2f * (1 + d.y / h)));
		Assert.True(Game.oDefend[0]);
		Assert.Contains("Tactics/TextPlane: Tactics: 4-2-4 Def", Host.Show());
	}
}
