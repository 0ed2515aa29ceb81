using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstStartSetsDefaultsAndShowsTheInstructionsThenALaterStartStaysInTheMenu()
	{
		Play.FirstStart();
		Assert.Contains("scene: instructions", Play.Log);
		Assert.Equal(2, MenuGameVars.iMusic);
		Assert.NotEqual(0, MenuGameVars.Tabelle[0, 0, 0]);
		// The language file is parsed: a known key is translated, a missing one shows itself.
		Assert.Equal("Germany", Localization.Get("GER"));
		Assert.Equal("noSuchKey", Localization.Get("noSuchKey"));

		Play.Do("click Continue", "click Quit");
		Assert.Contains("quit", Play.Log);
		Play.Restart();
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.DoesNotContain("scene: instructions", Play.Log);
		Assert.Equal(0.6f, GameObject.Find("MenuMusic").GetComponent<AudioSource>().volume, 3);
	}

	[Fact]
	public void GermanSystemLanguageGivesGermanTexts()
	{
		Play.FirstStart("de_DE");
		Assert.Equal(1, MenuGameVars.iLanguage);
		Play.Do("click Continue");
		Assert.Contains("QuickGame/TextPlane: Freundschaftsspiel", Host.Show());
	}

	[Fact]
	public void ANewerVersionOnTheUpdateLinkShowsTheNoteAndTheDownloadLink()
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "SoccerDemo\n" + (MenuGameVars.iVersion + 1) + "\nhttp://localhost/download\n");
		Environment.SetEnvironmentVariable("SOCCER_UPDATE_URL", "file://" + file);
		try
		{
			Play.FirstStart();
			// Checked once per start: the note stays through the instructions and a visit to the options.
			Play.Do("click Continue", "click Options", "click Back");
		}
		finally { Environment.SetEnvironmentVariable("SOCCER_UPDATE_URL", null); }
		Assert.Contains("UpdateNote: An Update is", Host.Show());
		Play.Do("click Download");
		Assert.Contains("open URL: http://localhost/download", Play.Log);

		// A server that never answers holds the start up for a few seconds only, and shows no note.
		var stalled = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		stalled.Start();
		Environment.SetEnvironmentVariable("SOCCER_UPDATE_URL", "http://127.0.0.1:" + ((System.Net.IPEndPoint)stalled.LocalEndpoint).Port + "/version");
		var clock = System.Diagnostics.Stopwatch.StartNew();
		try { Play.FirstStart(); }
		finally { Environment.SetEnvironmentVariable("SOCCER_UPDATE_URL", null); stalled.Stop(); }
		Assert.InRange(clock.Elapsed.TotalSeconds, 0, 8);
		Play.Do("click Continue");
		Assert.DoesNotContain("UpdateNote", Host.Show());
	}
}
