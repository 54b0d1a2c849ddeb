/*
 * Plays levels through scripted taps, drags and clicks, then matches the board text that Look
 * returns. In that text each tile reads as x,y, then four values, a state word such as pool,
 * locked or used, and then its walls.
 */
using UnityEngine;
using Xunit;

public class BoardTests : Play
{
	[Fact]
	public void ATapTurnsATileFoldsWallsAndUndoTurnsItBack()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		FieldManager field = FieldManager.instance;
		Assert.Contains("  2,1: 3 0 2 0\n    walls up right down left\n", Look());
		Do("tap 2 1");
		Assert.Contains("moves 1, best 1\n", Look());
		Assert.Contains("  1,1: 0 2 0 0 pool\n    walls up down left\n  2,1: 0 3 0 2\n    walls up down\n  3,1: 0 0 0 3 pool\n    walls up right down\n", Look());
		Assert.True(Logged("sound: "));
		// Turning moves each of the four values one place on, so 3 0 2 0 becomes 0 3 0 2; 270 is
		// also what Transform's wrap makes of a -90 turn.
		Assert.Equal(270, field.squaresArray[2, 1].transform.localEulerAngles.z);
		Do("click Undo");
		Assert.Contains("moves 0, best 1\n", Look());
		Assert.Contains("  2,1: 3 0 2 0\n    walls up right down left\n", Look());
		Assert.Equal(0, field.squaresArray[2, 1].transform.localEulerAngles.z);
	}

	[Fact]
	public void ALockedTileDoesNotTurnAndAnIronWallStandsThoughColoursMeet()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/2", "tap 3 1");
		Assert.Contains("moves 0, best 1\n", Look());
		Assert.Contains("  3,1: 4 0 0 3 locked\n", Look());
		// The iron wall takes over the slot between the pools, whose colours meet, and stands there.
		const string iron = "  1,1: 2 2 0 0 pool\n    walls up (iron) down left\n";
		Assert.Contains(iron, Look());
		Assert.Equal(1.01f, FieldManager.instance.bulksArrayVertic[1, 1].transform.localScale.x);
		Assert.True(FieldManager.instance.squaresArray[1, 1].irons[0]);
		Do("tap 2 2");
		Assert.Contains(iron, Look());
	}

	// Pools 1,2 and 2,3; 2,2 joins 1,2, and 2,3 joins 2,2 and 3,3; 2,1 and 3,2 join nothing; two iron walls.
	void RulesLevel()
	{
		Level("1-3", "square 1 2 0 1 0 0 pool", "square 2 2 2 0 3 1", "square 2 3 0 4 2 0 pool",
			"square 3 3 0 0 0 4", "square 3 2 0 0 0 0", "square 2 1 4 0 0 0", "iron 2 2 h", "iron 3 2 v");
		Do("click Play", "click PackSelect/1", "click LevelSelect/3");
	}

	[Fact]
	public void ALineIsRefusedAcrossUnlikeColoursColourZeroAndIron()
	{
		RulesLevel();
		// Iron walls take over the slots they stand on.
		Assert.Contains("  3,2: 0 0 0 0\n    walls up (iron) right down left (iron)\n", Look());
		// The line takes 2,2 but stops at 2,1, which joins nothing, so 2,1 stays unmarked; the
		// next drag is refused in the same way at 3,2.
		Do("drag 1 2 2 2 2 1");
		Assert.Contains("  2,2: 2 0 3 1 used\n", Look());
		Assert.Contains("  2,1: 4 0 0 0\n", Look());
		Do("drag 1 2 2 2 3 2");
		Assert.Contains("  2,2: 2 0 3 1 used\n", Look());
		Assert.Contains("  3,2: 0 0 0 0\n", Look());
		// On level 2 a refused step must make no fail sound.
		Do("click Back", "click LevelSelect/2", "drag 1 1 1 2");
		Assert.False(Logged("sound: fail"));
	}

	[Fact]
	public void ALineLeavingTilesOutOrGoingPastAPoolFails()
	{
		RulesLevel();
		// This line reaches pool 2,3 but leaves 3,3 out, so it fails and no tile stays used; the
		// next drag goes past the pool to 3,3 and fails too.
		Do("drag 1 2 2 2 2 3");
		Assert.True(Logged("sound: fail"));
		Assert.DoesNotContain("used", Look());
		Assert.DoesNotContain("[WinScreen]", Look());
		log.Clear();
		Do("drag 1 2 2 2 2 3 3 3");
		Assert.True(Logged("sound: fail"));
		Assert.DoesNotContain("used", Look());
	}

	[Fact]
	public void ALineStepsBackAndAnEmptyCellResetsIt()
	{
		RulesLevel();
		Do("drag 1 2 2 2 1 2");
		Assert.DoesNotContain("used", Look());
		Do("drag 1 2 2 2");
		Assert.Contains("used", Look());
		// Tapping an empty cell clears the drawn line.
		Do("tap 0 0");
		Assert.DoesNotContain("used", Look());
	}
}
