/*
 * Wins level 1, spends a hint and changes palette, sound and background. It then restarts on the
 * same save and checks that each value was kept.
 */
using UnityEngine;
using Xunit;

public class RestartTests : Play
{
	[Fact]
	public void ProgressAndSettingsSurviveANewStart()
	{
		WinFirstLevel();
		Do("click Next", "click Hint", "click GameScreen/Settings", "click Palette", "click 2", "click General", "click Sound", "click Light");
		Start();
		// Clearing the log after the restart means the sound check below sees only messages from
		// the new run.
		log.Clear();
		// The gold win stores 2 for pack 1 level 1, and three starting hints less the one used
		// leaves 2.
		Assert.Equal(2, Globals.instance.levelsArray[1, 1]);
		Assert.Equal(2, Globals.instance.currentScores);
		Assert.Equal(2, Globals.instance.numOfHints);
		Assert.Equal(2, Globals.instance.currentPalette);
		Assert.Equal(Globals.instance.paletteArray[3, 1], Globals.instance.colors[2]);
		Assert.True(GameCamera.instance.GetComponent<Camera>().backgroundColor.r > 0.5f);
		// The settings window shows the saved sound setting and leaves it off.
		Do("click Settings", "click Options/Back", "click Play", "click PackSelect/1", "click LevelSelect/1", "tap 2 1");
		Assert.Contains("moves 1,", Look());
		Assert.False(Logged("sound: "));
	}
}
