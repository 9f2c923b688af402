/*
 * End-to-end xUnit tests that drive the game through Host, the way a player would: Host.Start
 * attaches a writer and starts the level, each Host.Run sends one command ("tap", "wait", "hit",
 * "swipe", "key") and returns the status line, and the tests check that line or everything written
 * so far. The game keeps static state, so the constructor resets it and gives each test its own
 * temporary persistent data path. Parallel test runs are turned off for the same reason. Calling
 * Play again within a test restarts the game on the same saved data, which is how persistence is
 * checked.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FootBallRush;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the level that example/ builds and types commands as a player would, with saved data of
/// its own.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Gathers all game output, including "platform: ..." requests, across every Play in a test,
	/// because each start reuses this writer.
	/// </summary>
	StringWriter mOutput = new StringWriter();

	public GameTests()
	{
		// A fresh directory per test keeps saved sound, purchase and best-distance data from
		// leaking between tests, while later Play calls in the same test still see it.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// xUnit creates a new instance for each test, but these statics outlive it, so they are
		// reset by hand; for example, the rating test expects exactly one request after its own
		// five game overs.
		GameManager._ReoladingIndex = 0;
		GameOverScreen.count = 0;
		DevicePlatform.sVideoAdClosed = DevicePlatform.sPurchasePaid = false;
	}

	/// <summary>
	/// Starts the game and types the commands; returns the last line shown.
	/// </summary>
	string Play(params string[] commands)
	{
		Host.Start(mOutput);
		return Type(commands);
	}

	string Type(params string[] commands)
	{
		// Only the reply to the last command is kept: Type("wait 1", "hit Wall") returns what
		// Host.Run("hit Wall") returned, and no commands give "".
		return commands.Aggregate("", (line, command) => Host.Run(command));
	}

	/// <summary>
	/// The run goes for the given seconds, then its three lives are lost.
	/// </summary>
	static string[] RunAndDie(string seconds)
	{
		// Three wall hits use up the three life icons shown on the HUD.
		return new[] { "wait " + seconds, "hit Wall", "hit Wall", "hit Wall" };
	}

	void CollectCoins(int count)
	{
		for(int i = 0; i < count; i++)
		{
			// A reply starting with "nothing" means the current path has no coin left, so passing
			// PathEnd brings the next path and the coin is retried; each loop step therefore
			// collects one coin.
			if(Host.Run("hit Coin").StartsWith("nothing"))
				Type("hit PathEnd", "hit Coin");
		}
	}

	#region Start
	[Fact]
	public void StartShowsTheMenuAloneWithMusicAndThePulsingLogo()
	{
		string line = Play("wait 0.02");
		// At 50 fps, "wait 0.02" advances one frame.
		Assert.Contains("fps=50 | screens: MainMenu | buttons: PlayButton,HowToButton,LeaderboardButton,Sound_On,Sound_Off,RemoveAddsButton |", line);
		Assert.Contains("music: MenuTune playing", line);
		Assert.StartsWith("nothing active to tap is named Yes", Type("tap Yes"));

		// 150 frames of 0.02 s cover 3 seconds. The logo holds at scale 1 for the first 45 frames
		// (0.9 s), then reaches 1.2, returns to 1 and reaches 1.2 again.
		string[] scales = Enumerable.Range(0, 150).Select(i => Regex.Match(Host.Run("wait 0.02"), "Logo=Logo@([0-9.]+)").Groups[1].Value).ToArray();
		Assert.All(scales.Take(45), scale => Assert.Equal("1", scale));
		int top = System.Array.IndexOf(scales, "1.2");
		int bottom = System.Array.IndexOf(scales, "1", top);
		Assert.True(top > 45 && bottom > top && System.Array.IndexOf(scales, "1.2", bottom) > bottom);
	}

	[Fact]
	public void SoundOffAndPaidAdRemovalAreKeptAcrossStarts()
	{
		Assert.Contains("volume=0", Play("tap Sound_Off"));
		// Set before the tap so the purchase reports as paid.
		DevicePlatform.sPurchasePaid = true;
		string line = Type("tap RemoveAddsButton");
		Assert.Contains("platform: Hide_Banner_Ads 1", mOutput.ToString());
		Assert.DoesNotContain("RemoveAddsButton", line);
		Type("key Escape");

		// The Escape above quit, so this restart reads the saved volume and purchase.
		line = Play("wait 0.1");
		Assert.Contains("buttons: PlayButton,HowToButton,LeaderboardButton,Sound_On,Sound_Off |", line);
		Assert.Contains("volume=0 music: MenuTune stopped", line);
		Assert.Contains("volume=1", Type("tap Sound_On"));
	}
	#endregion

	#region The run
	[Fact]
	public void PlayStartsTheRunAndScoresWholeSeconds()
	{
		string line = Play("tap PlayButton");
		Assert.Contains("screens: GameHUD", line);
		Assert.Contains("run: Start", line);
		Assert.Contains("music: GameTune playing | played: Start,GameTune,Start", line);
		line = Type("wait 2.5");
		// After 2.5 s the HUD shows 3, yet the game-over distance after the same wait is 2.
		Assert.Contains("Score=\"3\"", line);
		Assert.Contains("run: Running Running z=30", line);
		line = Type("hit Coin", "hit PathEnd");
		// Path0 was at 0 with 4 coins; passing its end moves it behind the others at 300 and
		// refills it to 5.
		Assert.Contains("paths: Path1@100(5 coins) Path2@200(5 coins) Path0@300(5 coins)", line);
	}

	[Fact]
	public void AnObstacleCostsALifeAndPulsesItsIcon()
	{
		string line = Play("tap PlayButton", "wait 1.5", "hit Wall");
		Assert.Contains("Life1=FilledLife@1 Life2=FilledLife@1 Life3=EmptyLife@1 ", line);
		Assert.Contains("played: Collided", line);
		// The lost life's icon swells to scale 4 and is back to 1 by 0.4 s.
		Assert.Contains("Life3=EmptyLife@4 ", Type("wait 0.1"));
		Assert.Contains("Life3=EmptyLife@1 ", Type("wait 0.3"));
	}

	[Fact]
	public void RollingBarricadesCostNothingOnlyWhileSliding()
	{
		// While sliding, both barricade kinds are free but the wall still costs Life3; 1.1 s later
		// the slide is over and a barricade costs Life2.
		string line = Play("tap PlayButton", "wait 1.5", "swipe down", "hit roll_barricade", "hit roll_barricade1", "hit Wall");
		Assert.Contains("Life2=FilledLife@1 Life3=EmptyLife", line);
		Assert.Contains("Life2=EmptyLife", Type("wait 1.1", "hit roll_barricade"));
	}

	[Fact]
	public void TheShieldKeepsLivesUntilItEnds()
	{
		string line = Play("tap PlayButton", "wait 1.5", "hit Shield", "hit Wall");
		Assert.Contains("carrying: ShieldParticle", line);
		Assert.Contains("Life3=FilledLife", line);
		// After 5 s the shield particle is gone (empty carrying list) and a wall costs a life
		// again.
		line = Type("wait 5", "hit Wall");
		Assert.Contains("carrying:  paths", line);
		Assert.Contains("Life3=EmptyLife", line);
	}

	[Fact]
	public void ACoinShowsItsParticleAndFillsTheBar()
	{
		string line = Play("tap PlayButton", "wait 1.5", "hit Coin");
		Assert.Contains("Bar=Bar@0.0013", line);
		Assert.Contains("Path0@0(4 coins)", line);
		Assert.Contains("effects: CoinParticle", line);
		Assert.Contains("played: Coin", line);
		// The coin particle is gone within 0.6 s.
		Assert.Contains("effects:  |", Type("wait 0.6"));
	}

	[Fact]
	public void EveryHundredFiftyCoinsGiveALifeUpToThreeAndEmptyTheBar()
	{
		// A life is lost first so the extra life has an empty slot to fill.
		Play("tap PlayButton", "wait 1.5", "hit Wall");
		CollectCoins(149);
		Assert.Contains("Life3=EmptyLife", Type("wait 0.02"));
		CollectCoins(1);
		string line = Type("wait 0.02");
		Assert.Contains("Life3=FilledLife", line);
		Assert.Contains("Bar=Bar@0.01 ", line);
		Assert.Contains("ExtraLife", mOutput.ToString());

		// With all three lives full, 150 more coins add nothing, so three walls still end the run.
		CollectCoins(150);
		Assert.Contains("screens: ResumePlay", Type("hit Wall", "hit Wall", "hit Wall"));
	}
	#endregion

	#region Death and resume
	[Fact]
	public void DeathOffersAVideoAdThatRevivesWithoutCountingThePause()
	{
		string line = Play(new[] { "tap PlayButton" }.Concat(RunAndDie("2.5")).ToArray());
		Assert.Contains("screens: ResumePlay", line);
		Assert.Contains("run: Idle", line);
		Assert.Contains("music: GameTune stopped | played: Collided,Death", line);

		// The offer waits 10 s before Yes; the ad is then requested and a tap resumes with one
		// life.
		Assert.Contains("screens: TabToPlay", Type("wait 10", "tap Yes"));
		Assert.Contains("platform: Show_Video_Ads", mOutput.ToString());
		Assert.Contains("screens: GameHUD", Type("tap"));
		Assert.Equal(1, GameManager.instance._LifeManager._LifeCount);
		// 6 s of running in total shows 7, in line with 2.5 s showing 3, so the 10 s pause did not
		// count.
		Assert.Contains("Score=\"7\"", Type("wait 3.5"));
	}

	[Fact]
	public void NoOrAClosedVideoAdEndsTheGame()
	{
		Assert.Contains("screens: GameOverScreen", Play(new[] { "tap PlayButton" }.Concat(RunAndDie("2.5")).Concat(new[] { "tap No" }).ToArray()));
		// A closed ad counts as no revive, like tapping No.
		DevicePlatform.sVideoAdClosed = true;
		Assert.Contains("screens: GameOverScreen", Play(new[] { "tap PlayButton" }.Concat(RunAndDie("2.5")).Concat(new[] { "tap Yes" }).ToArray()));
	}
	#endregion

	#region Game over
	[Fact]
	public void GameOverShowsTheDistanceReportsItAndLeads()
	{
		string line = Play(new[] { "tap PlayButton" }.Concat(RunAndDie("2.5")).Concat(new[] { "tap No", "wait 0.1" }).ToArray());
		Assert.Contains("CurrentDistance=\"2\" HighestDistance=\"2\"", line);
		// The score is sent before the full-screen ad; "\r" is dropped so Windows line endings
		// match.
		Assert.Contains("platform: Send_Score 2\nplatform: Show_FullScreen_Ads", mOutput.ToString().Replace("\r", ""));
		Type("tap ShareButton");
		Assert.Contains("platform: ShareScore 2", mOutput.ToString());

		line = Type("tap ReloadButton");
		Assert.Contains("screens: GameHUD", line);
		// Reload restarts at z=0 with the run going, so RunAndDie can follow without tapping Play.
		Assert.Contains("run: Start Running z=0", line);
		Assert.Contains("screens: MainMenu", Type(RunAndDie("2").Concat(new[] { "tap No", "wait 0.1", "tap HomeButton" }).ToArray()));
		Assert.Contains("screens: MainMenu", Type(new[] { "tap PlayButton" }.Concat(RunAndDie("2")).Concat(new[] { "tap No", "wait 0.1", "key Escape" }).ToArray()));
	}

	[Fact]
	public void TheBestDistanceIsRaisedOnlyWhenBeatenAndKept()
	{
		Play(new[] { "tap PlayButton" }.Concat(RunAndDie("3.5")).Concat(new[] { "tap No", "wait 0.1", "tap ReloadButton" }).ToArray());
		// A shorter run of 1 leaves the best of 3 unchanged.
		string line = Type(RunAndDie("1.5").Concat(new[] { "tap No", "wait 0.1" }).ToArray());
		Assert.Contains("CurrentDistance=\"1\" HighestDistance=\"3\"", line);
		Type("tap HomeButton", "key Escape");

		// Play restarts on the same saved data, and 5 now beats the 3 stored earlier.
		line = Play(new[] { "tap PlayButton" }.Concat(RunAndDie("5.5")).Concat(new[] { "tap No", "wait 0.1" }).ToArray());
		Assert.Contains("CurrentDistance=\"5\" HighestDistance=\"5\"", line);
	}

	[Fact]
	public void EveryFifthGameOverAsksForARating()
	{
		Play("tap PlayButton");
		for(int i = 1; i <= 5; i++)
		{
			// Checked before each game over, so a request that came early would fail here.
			Assert.DoesNotContain("RateApplication", mOutput.ToString());
			Type(RunAndDie("1.5").Concat(new[] { "tap No", "wait 0.1", "tap ReloadButton" }).ToArray());
		}
		Assert.Single(Regex.Matches(mOutput.ToString(), "platform: RateApplication"));
	}
	#endregion

	#region Tutorial
	[Fact]
	public void TheTutorialTurnsItsPagesWithAMovingFadingHand()
	{
		string line = Play("tap HowToButton", "wait 0.5");
		Assert.Contains("images: Page=Page1@1 | drawn: Hand (260,400,120,120) alpha=0.5 ", line);
		Assert.Contains("drawn: Hand (260,600,120,120) alpha=1 ", Type("wait 0.5"));
		// Turning the page restarts the hand, already partly faded in.
		Assert.Contains("Page=Page2@1 | drawn: Hand (260,208,120,120) alpha=0.98", Type("tap NextButton"));
		Assert.Contains("Page=Page3@1 | drawn: Hand (392,400,120,120)", Type("tap NextButton"));
		Assert.Contains("Page=Page4@1 | drawn: Hand (128,400,120,120)", Type("tap NextButton"));
		line = Type("tap NextButton");
		Assert.Contains("Page=Page5@1 |", line);
		// Page 5 has no hand, and Next past it returns to the menu.
		Assert.DoesNotContain("drawn", line);
		Assert.Contains("screens: MainMenu", Type("tap NextButton"));
	}

	[Fact]
	public void TheTutorialLeadsBackToTheMenuPastItsFirstPageOrOnEscape()
	{
		Assert.Contains("screens: MainMenu", Play("tap HowToButton", "tap PrevButton"));
		Assert.Contains("screens: MainMenu", Play("tap HowToButton", "key Escape"));
	}
	#endregion

	#region Menu requests and the back key
	[Fact]
	public void TheMenuAsksThePlatformForScoresAndAnUnpaidPurchase()
	{
		// Without sPurchasePaid the purchase is only requested: banners stay and the button
		// remains.
		string line = Play("tap LeaderboardButton", "tap RemoveAddsButton");
		Assert.Contains("platform: Show_Score", mOutput.ToString());
		Assert.Contains("platform: InAppNonConsumable 1", mOutput.ToString());
		Assert.DoesNotContain("Hide_Banner_Ads", mOutput.ToString());
		Assert.Contains("RemoveAddsButton |", line);
	}

	[Fact]
	public void EscapeQuitsFromTheMenuAndLeavesARunForTheMenu()
	{
		Assert.Contains("screens: MainMenu", Play("tap PlayButton", "wait 1", "key Escape"));
		Assert.Contains("screens: MainMenu", Play(new[] { "tap PlayButton" }.Concat(RunAndDie("1.5")).Concat(new[] { "tap No", "wait 0.1", "tap ReloadButton", "key Escape" }).ToArray()));
		// Escape on the menu quits rather than navigating.
		Assert.Equal("the game has quit", Type("key Escape"));
		Assert.Contains("platform: ApplicationQuit", mOutput.ToString());
	}
	#endregion
}
