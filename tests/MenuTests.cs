/*
 * Checks the menu screens reached from Play. It covers the pack list with score and progress after
 * one gold win, the level marks, opening a level, and going back by button and by Escape key until
 * a quit is requested.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void PlayListsTheFreePacksWithTheirProgress()
	{
		WinFirstLevel();
		Do("click Next", "click Back", "click Back");
		string look = Look();
		Assert.StartsWith("[PackSelect]", look);
		// After WinFirstLevel the score is 2 and 1 of 25 levels is done; 1/25 is the 4% gold
		// shown.
		Assert.Contains("scores: SCORES:2", look);
		Assert.Contains("name: STARTER PACK\n    nums: 1/25\n    gold: 4% GOLD", look);
		// Pack buttons 4 and 5 are absent from the list for this empty save.
		Assert.Contains("button 3", look);
		Assert.DoesNotContain("button 4", look);
		Assert.DoesNotContain("button 5", look);
	}

	[Fact]
	public void LevelsAreMarkedUnsolvedSolvedOrGold()
	{
		WinFirstLevel();
		// Level 2 over its best moves: solved without gold.
		Do("click Next", "tap 2 2", "tap 2 2", "tap 2 2", "tap 2 2", "tap 2 2", "drag 1 1 2 1 3 1 3 2 2 2 1 2", "click Back");
		string look = Look();
		Assert.StartsWith("[LevelSelect]", look);
		// A gold level gets the yellow mark and a solve without gold gets the translucent black
		// one. Unsolved level 3 has no mark line before the next button.
		Assert.Contains("button 1\n    label: 1\n    mark: RGBA(1, 0.92, 0, 1)", look);
		Assert.Contains("button 2\n    label: 2\n    mark: RGBA(0, 0, 0, 0.38)", look);
		Assert.Contains("button 3\n    label: 3\n  button", look);
	}

	[Fact]
	public void ALevelOpensTheGameOnThatLevel()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/2");
		string look = Look();
		Assert.Contains("[GameScreen]\n    level: 2", look);
		Assert.Contains("  3,2: 0 0 4 5\n", look);
	}

	[Fact]
	public void BackAndTheBackKeyReturn()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1", "click GameScreen/Back");
		Assert.StartsWith("[LevelSelect]", Look());
		// Leaving the game screen destroys FieldManager, so its static instance compares equal to
		// null under Unity's overloaded ==.
		Assert.True(FieldManager.instance == null);
		Do("key Escape");
		Assert.StartsWith("[PackSelect]", Look());
		// Escape from the store also lands back on PackSelect.
		Do("click Store", "key Escape");
		Assert.StartsWith("[PackSelect]", Look());
		Do("click PackSelect/Back");
		Assert.StartsWith("[MainScreen]", Look());
		// Escape on the main screen is the one that sets Player.quitRequested.
		Assert.False(Player.quitRequested);
		Do("key Escape");
		Assert.True(Player.quitRequested);
	}
}
