using System;
using System.IO;

// The start: plays the Unity player's part. Reads the commands of the README from standard input.
public static class Program
{
	public static void Main()
	{
		UnityEngine.PlayerPrefs.Folder = Environment.GetEnvironmentVariable("SOCCER_PREFS") ?? UnityEngine.PlayerPrefs.Folder;
		Host.Start();
		Host.Command("show");
		string line;
		while (!UnityEngine.Engine.HasQuit && (line = Console.ReadLine()) != null)
			Host.Command(line);
	}
}
