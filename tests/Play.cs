using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game the way the host does, with its settings in a temporary folder.</summary>
public static class Play
{
	public static List<string> Log = new List<string>();

	/// <summary>A first start: empty settings folder, the host's first scene, then the splash's demo button into the menu.</summary>
	public static void FirstStart(string lang = "en_US")
	{
		PlayerPrefs.Folder = Path.Combine(Path.GetTempPath(), "soccer-test-" + Guid.NewGuid());
		Restart(lang);
	}

	/// <summary>A new start of the program on the same settings, through the splash into the menu.</summary>
	public static void Restart(string lang = "en_US")
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		Log.Clear();
		Engine.Log = Log.Add;
		Host.Start();
		Host.Wait(2);
		Touch(Host.Show(), "demo");
	}

	/// <summary>Touches the GUI button or match control whose line holds the given text, dx pixels right of its centre.</summary>
	public static void Touch(string screen, string label, int dx = 0, string seconds = "0.1")
	{
		foreach (string line in screen.Split('\n'))
			if ((line.StartsWith("button ") || line.StartsWith("control ")) && line.ToLower().Contains(label.ToLower()))
			{
				string[] p = line.Substring(line.LastIndexOf(" at ") + 4).Split(' ');
				Host.Command("touch " + (int.Parse(p[0]) + dx) + " " + p[1] + " " + seconds);
				return;
			}
		throw new Exception("no button " + label + " in\n" + screen);
	}

	/// <summary>
	/// Plays a match on until the screen shows the text. Now and then the own player on the ball
	/// passes: with no input he keeps it, and a tackler with no tackling strength never takes it.
	/// </summary>
	public static void PlayUntil(string text)
	{
		for (int i = 0; i < 400 && !Host.Show().Contains(text); i++)
		{
			if (Game.iAction == 100 && Game.ballIsAttachedAtPlayer > 0 && Game.ballIsAttachedAtPlayer == Game.iPlayerSteuerbar[0]) Touch(Host.Show(), "\"pass\"");
			Do("wait 10");
		}
	}

	public static void Do(params string[] commands) { foreach (string c in commands) Host.Command(c); }
}
