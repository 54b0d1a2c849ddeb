using UnityEngine;
using Xunit;

public class SettingsTests : Play
{
	static Color Edge(int x, int y, int side)
	{
		return FieldManager.instance.squaresArray[x, y].transform.FindChild("edge" + side).GetComponent<SpriteRenderer>().color;
	}

	[Fact]
	public void TheBackgroundSetsTheCameraAndTheWalls()
	{
		Camera camera = GameCamera.instance.GetComponent<Camera>();
		Assert.True(camera.backgroundColor.r < 0.5f);
		Do("click Play", "click PackSelect/1", "click LevelSelect/1", "click GameScreen/Settings", "click Light", "click Options/Back");
		Assert.True(camera.backgroundColor.r > 0.5f);
		Assert.True(Edge(1, 1, 0).r < 0.5f);
		Do("click GameScreen/Settings", "click Dark", "click Options/Back");
		Assert.True(camera.backgroundColor.r < 0.5f);
		Assert.True(Edge(1, 1, 0).r > 0.5f);
	}

	[Fact]
	public void SoundOffSilencesTheEffects()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1", "click GameScreen/Settings", "click Sound", "click Options/Back", "tap 2 1");
		Assert.Contains("moves 1,", Look());
		Assert.False(Logged("sound: "));
		Assert.False(Globals.instance.snd);
	}

	[Fact]
	public void APaletteRecoloursTheTiles()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		Assert.Equal(Globals.instance.paletteArray[2, 1], Edge(1, 1, 1));
		Do("click GameScreen/Settings", "click Palette", "click 2", "click Options/Back");
		Assert.Equal(2, Globals.instance.currentPalette);
		Assert.Equal(Globals.instance.paletteArray[3, 1], Edge(1, 1, 1));
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Do("click Settings", "click RateApp");
		Assert.True(Logged("open URL: http://play.google.com/store/apps/details?id="));
		Assert.True(Globals.instance.appRated);
	}
}
