/*
 * Plays levels to a win and checks what the win screen, score table, buttons, ads and rate prompt
 * do afterwards. WinFirstLevel and PlayPackTwo reach wins through the same tap and drag commands.
 * Several tests replay a level to check that repeats only add improvements and that every second
 * win brings an interstitial.
 */
using Xunit;

public class WinTests : Play
{
	[Fact]
	public void AWinWithinBestMovesIsGoldWorthTwo()
	{
		WinFirstLevel();
		// The win screen is checked after a two-second wait.
		Do("wait 2");
		string look = Look();
		Assert.Contains("[WinScreen]\n    congratGold: LEVEL COMPLETE\n    congrat: LEVEL COMPLETE\n    scores: SCORES:2\n    goldRing", look);
		Assert.True(Logged("sound: win"));
		Assert.True(Logged("report score 2 to leaderboard"));
		// A gold win stores 2 for the level and adds 2 to the score.
		Assert.Equal(2, Globals.instance.levelsArray[1, 1]);
		// The game's buttons leave with the level won.
		Assert.False(GameScreen.instance.undo.enabled);
	}

	[Fact]
	public void AReplayedLevelOnlyAddsWhatItGains()
	{
		// Five taps at 2,2 go over level 2's best moves, so the win is solved without gold and
		// worth 1.
		Do("click Play", "click PackSelect/1", "click LevelSelect/2", "tap 2 2", "tap 2 2", "tap 2 2", "tap 2 2", "tap 2 2");
		Do("drag 1 1 2 1 3 1 3 2 2 2 1 2", "wait 2");
		Assert.DoesNotContain("congratGold", Look());
		Assert.Equal(1, Globals.instance.currentScores);
		Assert.Equal(1, Globals.instance.levelsArray[1, 2]);
		Do("click Replay");
		// Replay resets the move count to 0 against a best of 1.
		Assert.Contains("level: 2\n    moves: 0/[ffaa00]1", Look());
		// A one-tap win earns gold, so the score rises only from 1 to 2, and the further gold
		// replay adds nothing.
		Do("tap 2 2", "drag 1 1 2 1 3 1 3 2 2 2 1 2", "click Replay", "tap 2 2", "drag 1 1 2 1 3 1 3 2 2 2 1 2");
		Assert.Equal(2, Globals.instance.currentScores);
		Assert.Equal(2, Globals.instance.levelsArray[1, 2]);
	}

	[Fact]
	public void NextOpensTheNextLevelThenThePacks()
	{
		WinFirstLevel();
		Do("click Next");
		Assert.Contains("[GameScreen]\n    level: 2", Look());
		// Setting levelsArray[1, 0] to 2 makes level 2 count as the pack's last, so Next after
		// winning it goes to the pack list.
		Globals.instance.levelsArray[1, 0] = 2;
		Do("tap 2 2", "drag 1 1 2 1 3 1 3 2 2 2 1 2", "click Next");
		Assert.StartsWith("[PackSelect]", Look());
		Assert.True(FieldManager.instance == null);
	}

	void PlayPackTwo()
	{
		// Pack 2 gets two copies of level 1-1, each won with one tap and a drag.
		Level("2-1", "1-1");
		Level("2-2", "1-1");
		Do("click Play", "click PackSelect/2", "click LevelSelect/1", "tap 2 1", "drag 1 1 2 1 3 1");
	}

	[Fact]
	public void EverySecondWinShowsAnInterstitialUnlessAdsAreOff()
	{
		PlayPackTwo();
		// The first win shows no interstitial, and the second logs cache and show and sets
		// adsPassed to 1.
		Assert.False(Logged("show interstitial"));
		Do("click Next", "tap 2 1", "drag 1 1 2 1 3 1");
		Assert.True(Logged("Chartboost: cache interstitial"));
		Assert.True(Logged("Chartboost: show interstitial"));
		Assert.Equal(1, Globals.instance.adsPassed);
		log.Clear();
		// With noADS set, two more wins show no interstitial.
		Globals.instance.noADS = true;
		Do("click Replay", "tap 2 1", "drag 1 1 2 1 3 1", "click Replay", "tap 2 1", "drag 1 1 2 1 3 1");
		Assert.False(Logged("show interstitial"));
	}

	[Fact]
	public void TheRatePromptShowsUntilRatedOrDeclined()
	{
		PlayPackTwo();
		Assert.Contains("text: ENJOYED THE GAME? PLEASE, RATE IT.", Look());
		Do("click Rate");
		Assert.True(Logged("open URL: http://play.google.com/store/apps/details?id="));
		Assert.True(Globals.instance.appRated);
		Assert.DoesNotContain("button Rate", Look());
		Globals.instance.appRated = false;
		// Two more wins bring the prompt back, and DontRate also sets appRated so the prompt stays
		// away.
		Do("click Replay", "tap 2 1", "drag 1 1 2 1 3 1", "click Replay", "tap 2 1", "drag 1 1 2 1 3 1", "click DontRate");
		Assert.True(Globals.instance.appRated);
		Assert.DoesNotContain("button DontRate", Look());
	}
}
