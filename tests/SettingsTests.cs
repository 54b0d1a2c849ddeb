/*
 * Checks the option toggles. The background choice sets the camera and wall colours, sound off
 * silences effects, an unknown music track is skipped, the palette recolours tiles, and rate opens
 * the store page.
 */
using Xunit;

public class SettingsTests : Play
{
	[Fact]
	public void TheBackgroundSetsTheCameraAndTheWalls()
	{
		// On the main screen the camera is at 100 pixels a meter. Inside a level it is 64, and the
		// background follows the Light or Dark choice.
		Assert.StartsWith("camera 100 pixels a meter, background RGBA(0.13, 0.13, 0.15, 1)\n", Commands.Look());
		Do("click Play", "click PackSelect/1", "click LevelSelect/1", "click GameScreen/Settings", "click Light", "click Options/Back");
		Assert.StartsWith("camera 64 pixels a meter, background RGBA(0.96, 0.96, 0.96, 1)\n", Commands.Look());
		// Wall colour 0 is dark on the light background and light on the dark one.
		Assert.Contains("colours 0 RGBA(0.3, 0.3, 0.3, 1),", Look());
		Do("click GameScreen/Settings", "click Dark", "click Options/Back");
		Assert.StartsWith("camera 64 pixels a meter, background RGBA(0.13, 0.13, 0.15, 1)\n", Commands.Look());
		Assert.Contains("colours 0 RGBA(0.85, 0.85, 0.85, 1),", Look());
	}

	[Fact]
	public void SoundOffSilencesTheEffects()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1", "click GameScreen/Settings", "click Sound", "click Options/Back", "tap 2 1");
		Assert.Contains("moves 1,", Look());
		// The absence of any "sound: " log line after the tap shows that the effect was not
		// played.
		Assert.False(Logged("sound: "));
		Assert.False(Globals.instance.snd);
	}

	[Fact]
	public void AMusicOneShotOfAnUnknownTrackIsPassedOver()
	{
		// The unknown name must log no error, since Play fails a test on any logged error, and
		// must not keep the known track that follows from playing.
		SoundController.MusicPlay("none", false);
		SoundController.MusicPlay("win", false);
		Assert.True(Logged("sound: win"));
	}

	[Fact]
	public void APaletteRecoloursTheTiles()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		// Tile colour 2 comes from paletteArray row 2 under the default palette and from row 3
		// once palette 2 is chosen, so the row is the palette number plus one.
		Assert.Contains(", 2 " + Globals.instance.paletteArray[2, 1] + ",", Look());
		Do("click GameScreen/Settings", "click Palette", "click 2", "click Options/Back");
		Assert.Equal(2, Globals.instance.currentPalette);
		Assert.Contains(", 2 " + Globals.instance.paletteArray[3, 1] + ",", Look());
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Do("click Settings", "click RateApp");
		Assert.True(Logged("open URL: http://play.google.com/store/apps/details?id="));
		// Opening the store page also counts as rated.
		Assert.True(Globals.instance.appRated);
	}
}
