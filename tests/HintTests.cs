/*
 * Checks hints. A hint costs one and lays arrows along the level's route once per play, and having
 * no hints opens the purchase window while the board ignores taps. A level with no route takes its
 * hint from the line drawn.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HintTests : Play
{
	static List<Transform> Arrows()
	{
		return LinesManager.instance.transform.Cast<Transform>().Where(t => t.name.StartsWith("arrow")).ToList();
	}

	[Fact]
	public void AHintCostsOneAndLaysArrowsAlongTheRouteOnceAPlay()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1", "drag 1 1 2 1", "click Hint");
		// One hint is spent here; the second click below must spend none and add no arrows.
		Assert.Equal(2, Globals.instance.numOfHints);
		Assert.Equal(4, Arrows().Count);
		Assert.Contains("hint 1,1 right, 2,1 right\n", Look());
		Do("click Hint");
		Assert.Equal(2, Globals.instance.numOfHints);
		Assert.Equal(4, Arrows().Count);
	}

	[Fact]
	public void WithNoHintsTheHintsWindowOpensAndTheBoardIgnoresTaps()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		Globals.instance.numOfHints = 0;
		Do("click Hint", "tap 2 1");
		Assert.Contains("[HintsIAP]", Look());
		Assert.Contains("moves 0,", Look());
		Do("click HintsIAP/Back", "tap 2 1");
		Assert.DoesNotContain("[HintsIAP]", Look());
		Assert.Contains("moves 1,", Look());
	}

	[Fact]
	public void ALevelWithoutARouteTakesTheLineDrawn()
	{
		Level("1-3", "square 1 1 0 1 0 0 pool", "square 2 1 1 0 0 1", "square 2 2 0 0 1 0 pool");
		Do("click Play", "click PackSelect/1", "click LevelSelect/3", "drag 1 1 2 1 2 2 2 1");
		Assert.Equal(2, HintsManager.instance.step);
		Do("click Hint");
		Assert.Contains("hint 1,1 right\n", Look());
		// Tapping an empty cell resets the line, and the hint step with it.
		Do("tap 0 0");
		Assert.Equal(0, HintsManager.instance.step);
	}
}
