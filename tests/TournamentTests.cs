using UnityEngine;
using Xunit;

public class TournamentTests
{
	static int Me { get { return MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]]; } }

	[Fact]
	public void ANewTournamentIsDrawnAndItsNextMatchIsPlayedWithTheOtherResultsOfTheRoundSimulated()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click Tournament", "click Start");
		// The fixed 32-team setting: each group holds the four teams its pots name; the player plays at home.
		Assert.Equal(32, MenuGameVars.iAmountTurnierTeams);
		for (int g = 0; g < 8; g++)
			for (int j = 0; j < 6; j++)
			{
				int a = MenuGameVars.Tabelle[g, j, 0] / 100, b = MenuGameVars.Tabelle[g, j, 0] % 100;
				Assert.Equal(g + 1, MenuGameVars.TeamTabelleTopfWM[a] / 100);
				Assert.Equal(g + 1, MenuGameVars.TeamTabelleTopfWM[b] / 100);
				Assert.NotEqual(Me, b);
				Assert.Equal(-1, MenuGameVars.Tabelle[g, j, 1]);
			}
		Assert.Contains("Group1/match1 home: -", Host.Show());

		int group = MenuGameVars.TurnierGruppe, row = MenuGameVars.TurnierZeile;
		Play.Do("click Play");
		// Until the match ends the player's fixture holds a 0:5 loss; the first matchday is played everywhere.
		Assert.Equal(5, MenuGameVars.Tabelle[group, row, 1]);
		for (int g = 0; g < 8; g++)
		{
			Assert.True(MenuGameVars.Tabelle[g, 0, 1] >= 0 && MenuGameVars.Tabelle[g, 1, 1] >= 0);
			Assert.Equal(-1, MenuGameVars.Tabelle[g, 5, 1]);
		}
		Play.PlayUntil("back to menu");
		Play.Do("click Abort");
		// The match is over (the demo counts one goal at most): its score replaces the 0:5, the table shows it.
		Assert.Equal("tabelle", Application.loadedLevelName);
		int score = MenuGameVars.Tabelle[group, row, 1];
		if (group >= 4) Play.Do("click Next");
		Assert.True(score == 0 || score == 1 || score == 100, "score " + score);
		Assert.Contains("Group" + (group + 1) + "/match" + (row + 1) + " home: " + score / 100, Host.Show());
		Assert.True(MenuGameVars.TurnierZeile > row);
	}

	[Fact]
	public void ATournamentGoesOnAfterARestart()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click Tournament", "click Tournament", "click Tournament", "click Start");
		// The fixed 24-team setting: six groups; the second page explains the best third-placed teams.
		Assert.Equal(24, MenuGameVars.iAmountTurnierTeams);
		Assert.Equal(5, MenuGameVars.TeamTabelleTopfEM[MenuGameVars.Tabelle[4, 0, 0] / 100] / 100);
		Play.Do("click Next");
		Assert.Contains("CameraPosition/EMInfo: The four best / third-placed teams", Host.Show());
		// An aborted match counts as lost 0:5.
		int group = MenuGameVars.TurnierGruppe, row = MenuGameVars.TurnierZeile;
		Play.Do("click Play", "wait 10", "key escape", "click Abort", "click ReallyAbort");
		Assert.Equal(5, MenuGameVars.Tabelle[group, row, 1]);
		int[,,] table = (int[,,])MenuGameVars.Tabelle.Clone();
		int next = MenuGameVars.TurnierZeile;

		Play.Do("quit");
		Play.Restart();
		Play.Do("click Tournament");
		Assert.Equal("tabelle", Application.loadedLevelName);
		Assert.Equal(table, MenuGameVars.Tabelle);
		Assert.Equal(next, MenuGameVars.TurnierZeile);
		if (group >= 4) Play.Do("click Next");
		Assert.Contains("Group" + (group % 4 + 1) + "/match" + (row + 1) + " away: 5", Host.Show());
		// The setup screen offers to continue it, with the team locked.
		Play.Do("click NewTournament");
		Assert.False(GameObject.Find("Left").GetComponent<Collider>().enabled);
		Play.Do("click Continue", "click Play");
		Assert.Equal("game", Application.loadedLevelName);
		Assert.True(MenuGameVars.oTurnier);

		// Two more aborts end the group stage: the first round holds 16 different teams of the
		// tournament, the four best third-placed teams among them.
		Play.Do("wait 10", "key escape", "click Abort", "click ReallyAbort", "click Play", "wait 10", "key escape", "click Abort", "click ReallyAbort");
		var teams = new System.Collections.Generic.HashSet<int>();
		for (int i = 0; i < 8; i++)
		{
			teams.Add(MenuGameVars.TabelleKO[i, 0] / 100);
			teams.Add(MenuGameVars.TabelleKO[i, 0] % 100);
		}
		Assert.Equal(16, teams.Count);
		foreach (int t in teams) Assert.True(MenuGameVars.TeamTabelleTopfEM[t] > -1, "team " + t);
	}
}
