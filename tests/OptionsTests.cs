using UnityEngine;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void AnOptionCyclesShowsItsTranslatedValueAndComesBackAfterARestart()
	{
		Play.FirstStart();
		Play.Do("click Continue", "click Options");
		Assert.Contains("Music/TextPlane: Music: medium", Host.Show());
		Play.Do("click Music", "click Graphics");
		Assert.Equal(3, MenuGameVars.iMusic);
		Assert.Equal(2, MenuGameVars.iGraphics);
		// The label and its shadow show the new value.
		foreach (TextMesh t in GameObject.Find("Music").GetComponentsInChildren<TextMesh>()) Assert.Equal("Music: loud", t.text);
		// Leaving applies the graphics setting; a start-game button (the menu's homepage link) saves.
		Play.Do("click Back");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Play.Do("click Homepage");

		Play.Restart();
		Assert.Equal(3, MenuGameVars.iMusic);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Play.Do("click Options");
		Assert.Contains("Music/TextPlane: Music: loud", Host.Show());
	}
}
