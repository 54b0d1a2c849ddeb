using UnityEngine;
using Xunit;

public class BoardTests : Play
{
	static float Wall(Bulk wall) { return wall.transform.localScale.x; }

	[Fact]
	public void ATapTurnsATileFoldsWallsAndUndoTurnsItBack()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/1");
		FieldManager field = FieldManager.instance;
		Assert.Contains("  2,1: 3 0 2 0\n", Look());
		Assert.True(Wall(field.bulksArrayHoriz[1, 1]) > 1);
		Do("tap 2 1");
		Assert.Contains("moves 1, best 1\n", Look());
		Assert.Contains("  2,1: 0 3 0 2\n", Look());
		Assert.True(Logged("sound: "));
		Assert.Equal(270, field.squaresArray[2, 1].transform.localEulerAngles.z);
		Assert.Equal(0, Wall(field.bulksArrayHoriz[1, 1]));
		Assert.Equal(0, Wall(field.bulksArrayHoriz[2, 1]));
		Assert.True(Wall(field.bulksArrayVertic[2, 1]) > 1);
		Do("click Undo");
		Assert.Contains("moves 0, best 1\n", Look());
		Assert.Contains("  2,1: 3 0 2 0\n", Look());
		Assert.Equal(0, field.squaresArray[2, 1].transform.localEulerAngles.z);
		Assert.True(Wall(field.bulksArrayHoriz[1, 1]) > 1);
	}

	[Fact]
	public void ALockedTileDoesNotTurnAndAnIronWallStaysUp()
	{
		Do("click Play", "click PackSelect/1", "click LevelSelect/2", "tap 3 1");
		Assert.Contains("moves 0, best 1\n", Look());
		Assert.Contains("  3,1: 4 0 0 3 locked\n", Look());
		// The iron wall takes over the slot between the pools.
		Bulk iron = FieldManager.instance.bulksArrayVertic[1, 1];
		Assert.True(iron.iron);
		Assert.True(FieldManager.instance.squaresArray[1, 1].irons[0]);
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
		Assert.True(FieldManager.instance.bulksArrayHoriz[2, 2].iron);
		Assert.True(FieldManager.instance.bulksArrayVertic[3, 2].iron);
		Do("drag 1 2 2 2 2 1");
		Assert.Contains("  2,2: 2 0 3 1 used\n", Look());
		Assert.Contains("  2,1: 4 0 0 0\n", Look());
		Do("drag 1 2 2 2 3 2");
		Assert.Contains("  2,2: 2 0 3 1 used\n", Look());
		Assert.Contains("  3,2: 0 0 0 0\n", Look());
		Do("click Back", "click LevelSelect/2", "drag 1 1 1 2");
		Assert.False(Logged("sound: fail"));
	}

	[Fact]
	public void ALineLeavingTilesOutOrGoingPastAPoolFails()
	{
		RulesLevel();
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
		Do("tap 0 0");
		Assert.DoesNotContain("used", Look());
	}
}
