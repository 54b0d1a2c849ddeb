/*
 * Drives the first pack's levels through the shared Play harness. It checks which tutorial overlay
 * each level scene shows, how the pointer tutorial fades with taps, and that a level's camera
 * setting reaches the single scene camera.
 */
using UnityEngine;
using Xunit;

public class LevelSceneTests : Play
{
	/// <summary>
	/// Reads the alpha of the first Tutorials child of type 2 under the game screen. Array.Find
	/// returns null when there is none, so this must only be called while that tutorial exists.
	/// </summary>
	static float Pointer()
	{
		return System.Array.Find(GameScreen.instance.GetComponentsInChildren<Tutorials>(), t => t.type == 2).GetComponent<SpriteRenderer>().color.a;
	}

	[Fact]
	public void TheFirstLevelsTutorialsShowAndHideWithTheMoves()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		string look = Look();
		Assert.Contains("tutorial1(Clone): TAP CELL TO ROTATE", look);
		Assert.DoesNotContain("tutorial3", look);
		// The pointer's alpha is 0 before any tap, 0.5 after the first tap at 2,1, and 0 again
		// after the second.
		Assert.Equal(0, Pointer());
		Do("tap 2 1");
		look = Look();
		Assert.DoesNotContain("tutorial1", look);
		Assert.Contains("tutorial3(Clone): Connect dots to complete level", look);
		Assert.Equal(0.5f, Pointer());
		Do("tap 2 1");
		Assert.Equal(0, Pointer());
		// Three more taps and a drag along the row finish the level, after which no Tutorials
		// component is left under the game screen.
		Do("tap 2 1", "tap 2 1", "tap 2 1", "drag 1 1 2 1 3 1");
		Assert.Empty(GameScreen.instance.GetComponentsInChildren<Tutorials>());
	}

	[Fact]
	public void LevelsTwoFiveAndSixShowTheirTutorial()
	{
		// Levels 1-5 and 1-6 are written into this test's save as copies of 1-1 so they can be
		// opened, while level 2 stays the shipped one.
		Level("1-5", "1-1");
		Level("1-6", "1-1");
		Do("click Play", "click PackSelect/1", "click LevelSelect/2");
		Assert.Contains("tutorial4(Clone): Combine the same colors to remove walls", Look());
		Do("click GameScreen/Back", "click LevelSelect/5");
		Assert.Contains("tutorial5(Clone): Make a route through all of the cells", Look());
		Do("click GameScreen/Back", "click LevelSelect/6");
		Assert.Contains("tutorial6(Clone): Make the minimum number of moves to complete with gold", Look());
		Do("click GameScreen/Back", "click LevelSelect/2");
		// Going back to level 2 after level 5 shows that the level 5 tutorial does not carry over
		// to another level.
		Assert.DoesNotContain("tutorial5", Look());
	}

	[Fact]
	public void ALevelsCameraHandsItsSettingToTheMainCamera()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		// With a level open, the main camera reports 64 pixels a meter, and only one GameCamera
		// exists.
		Assert.StartsWith("camera 64 pixels a meter,", Commands.Look());
		Assert.Single(Object.FindObjectsOfType<GameCamera>());
	}
}
