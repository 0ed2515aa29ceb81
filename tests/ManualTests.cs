/*
 * Drives the game through scripted menu input and checks three things: the instruction slides, the
 * manual in two languages and key remapping. Screen state is read through named game objects and
 * static game fields. Each test starts fresh with Play.FirstStart, then feeds Play.Do steps such
 * as clicks on named buttons, key presses and waits. The remap test also checks what survives
 * Play.Restart after quitting.
 */
using UnityEngine;
using Xunit;

public class ManualTests
{
	/// <summary>
	/// Reads the text of the first TextMesh under the named active object. A missing or inactive
	/// object makes this throw a NullReferenceException, so a vanished label fails the test.
	/// </summary>
	static string Label(string name) { return GameObject.Find(name).GetComponentsInChildren<TextMesh>()[0].text; }

	[Fact]
	public void InstructionSlidesMoveAndLeadToTheMenu()
	{
		Play.FirstStart();
		Assert.Equal("instructions", Application.loadedLevelName);
		Transform holder = GameObject.Find("InstructionPlaneHolder").transform;
		Play.Do("click ArrowLeft");
		Assert.Equal(-200, holder.position.x);
		Assert.Null(GameObject.Find("ArrowRight"));
		Play.Do("click ArrowLeft", "click ArrowLeft");
		Assert.Equal(0, holder.position.x);
		Assert.Null(GameObject.Find("ArrowLeft"));
		Play.Do("click ArrowRight");
		Assert.Equal(-100, holder.position.x);
		Play.Do("click Continue");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ManualPagesForwardAndBackInBothLanguages()
	{
		foreach (string lang in new[] { "en_US", "de_DE" })
		{
			Play.FirstStart(lang);
			Play.Do("click Continue", "click Manual");
			Assert.StartsWith(lang == "en_US" ? "MANUAL" : "ANLEITUNG", Label("TextOut"));
			Assert.Null(GameObject.Find("ButtonLeft"));
			int pages = 1;
			// The cap of 10 stops the loop if ButtonRight never vanishes. pages counts the
			// starting page, so 6 means five forward clicks.
			for (; GameObject.Find("ButtonRight") != null && pages < 10; pages++) Play.Do("click ButtonRight");
			Assert.Equal(6, pages);
			Assert.StartsWith(lang == "en_US" ? "TOURNAMENT" : "TURNIER", Label("TextOut"));
			for (; GameObject.Find("ButtonLeft") != null && pages > -10; pages--) Play.Do("click ButtonLeft");
			Assert.Equal(1, pages);
			Play.Do("click Back");
			Assert.Equal("menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void RemappedKeyIsKeptAfterQuitAndRestart()
	{
		Play.FirstStart();
		Play.Do("click Continue", "key k");
		Assert.Equal("remap", Application.loadedLevelName);
		Play.Do("click Shoot");
		Assert.Equal("Shoot: >_<", Label("Shoot"));
		Play.Do("wait 0.4");
		Assert.Equal("Shoot: ___", Label("Shoot"));
		Play.Do("key a", "key m");
		Assert.Equal("n", MenuGameVars.ButtonSchuss);
		Play.Do("key x");
		Assert.Equal("Shoot: X", Label("Shoot"));
		Play.Do("click Reset", "click Pass", "key 7");
		Assert.Equal("Shoot: N", Label("Shoot"));
		Assert.Equal("Pass & Heigh: 7", Label("Pass"));
		Play.Do("click Back", "click Quit");
		Assert.True(Engine.HasQuit);
		Play.Restart();
		Play.Do("key k");
		Assert.Equal("Pass & Heigh: 7", Label("Pass"));
		Assert.Equal("7", MenuGameVars.ButtonPass);
	}
}
