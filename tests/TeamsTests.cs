using UnityEngine;
using Xunit;

public class TeamsTests
{
	[Fact]
	public void AnArrowChoosesTheTeamAndTheStartButtonsStartTheirMode()
	{
		// A German first start plays Germany; the arrows step through the teams sorted by code and wrap.
		Play.FirstStart("de_DE");
		Play.Do("click Continue", "click QuickGame");
		Assert.Contains("OwnTeamChooser/OwnTeamName: Deutschland", Host.Show());
		Play.Do("click OwnRight", "click OppLeft");
		Assert.Equal(20, MenuGameVars.iPlayingTeams[1]);
		Assert.Equal(45, MenuGameVars.iPlayingTeams[2]);
		Assert.Contains("OwnTeamChooser/OwnTeamName: Ghana", Host.Show());
		Assert.Contains("OppTeamChooser/OppTeamName: Wales", Host.Show());
		Play.Do("click Start");
		Assert.Contains("scene: game", Play.Log);
		Assert.False(MenuGameVars.oTraining || MenuGameVars.oTrainingElfmeter || MenuGameVars.oTurnier);

		// The start saved the choice; the penalty training starts from the training screen.
		Play.Restart();
		Assert.Equal(20, MenuGameVars.iPlayingTeams[1]);
		Play.Do("click Training", "click Penalty");
		Assert.Contains("scene: game", Play.Log);
		Assert.True(MenuGameVars.oTraining && MenuGameVars.oTrainingElfmeter);
		// The penalty training has no radar, also after a pause.
		for (int i = 0; i < 60 && Game.iAction == 0; i++) Play.Do("wait 0.5");
		Play.Touch(Host.Show(), "\"pause\"");
		Play.Do("click Continue");
		Assert.False(Game.oPause);
		Assert.False(GameObject.Find("RadarField").GetComponent<GUITexture>().enabled);
	}
}
