/*
 * Checks the title menu, high-score list, exit dialog, car select, buying and the ad buttons by
 * running the game as a separate process through Play and reading what it prints. Each test starts
 * from the empty prefs the constructor writes, or from its own Play.Saved values, and each show
 * adds one screen in order.
 */
using Xunit;

public class MenuTests {
	/// <summary>
	/// xUnit builds a new instance for every test, so prefs written by one test never reach the
	/// next.
	/// </summary>
	public MenuTests() { Play.Saved(); }

	[Fact]
	public void TitleShowsAdsMusicScrollingRoadAndIdlingCar() {
		string output = Play.Run("where M_Road_1; where L1; run 30; where M_Road_1; where L1; where Car1; show");
		Assert.Contains("ad: showInterstitialAd gamestart", output);
		Assert.Contains("ad: showBannerAd 7", output);
		Assert.Contains("sound: Main_music plays", output);
		float[][] road = Play.Where(output, "M_Road_1");
		// After 30 frames the road's z must be 150 lower, to one decimal place, which is 5 units a
		// frame.
		Assert.Equal(road[0][2] - 150, road[1][2], 1);
		Assert.Contains("Car1 (-6.5, -17.8, -2.3) rot (0.0, 0.0, 0.0) idling", output);
		// The two L1 lines, 30 frames apart, must differ.
		Assert.NotEqual(Play.Lines(output, "L1 ")[0], Play.Lines(output, "L1 ")[1]);
		Assert.Contains("onPlayClick", Play.Screens(output)[0]);
	}

	[Fact]
	public void HighScoresShowTheBestThreeAndTheLastThenGoBack() {
		Play.Saved("top0=500; top1=300; top2=100; top3=50; lastScore=300");
		string[] screens = Play.Screens(Play.Run("click onScoreClick; run 40; show; click onRankBackClick; run 40; show"));
		Assert.Contains("best1: 500", screens[0]);
		Assert.Contains("best2: 300", screens[0]);
		Assert.Contains("best3: 100", screens[0]);
		Assert.Contains("last: 300", screens[0]);
		Assert.Contains("welcomePanel", screens[1]);
		Assert.DoesNotContain("scorePanel", screens[1]);
	}

	[Fact]
	public void ExitAsksCancelReturnsAndExitEndsTheProgram() {
		string output = Play.Run("click showConfirmExit; show; click onCancelBtnClick; show; click showConfirmExit; click onExitClick; show");
		string[] screens = Play.Screens(output);
		Assert.Contains("onExitClick", screens[0]);
		Assert.DoesNotContain("exitPanel", screens[1]);
		Assert.Contains("ad: closeBannerAd", output);
		// There are only two screens because the third show comes after onExitClick, and the test
		// expects the program to have ended by then.
		Assert.Equal(2, screens.Length);
	}

	[Fact]
	public void CarSelectShowsEachCarByButtonAndSwipeAndGoesBack() {
		Play.Saved("coins=50");
		// With 50 coins banked, onNextClick goes from the first car to the second. The swipe 600
		// 300 must then bring the third car, and swipe 300 600 the second again.
		string output = Play.Run("click onPlayClick; run 40; show; click onNextClick; run 100; show; where Car2; where Car1;"
			+ " swipe 600 300; run 100; show; swipe 300 600; run 100; show; click onSelectBackClick; run 40; show");
		string[] screens = Play.Screens(output);
		Assert.Contains("lifeBar width 145", screens[0]);
		Assert.Contains("bankedCoins: 50", screens[0]);
		Assert.Contains("owned", screens[0]);
		Assert.Contains("onSelectPlayClick", screens[0]);
		Assert.Contains("carName1", screens[0]);
		Assert.Contains("price: 300", screens[1]);
		Assert.Contains("onBuyClick", screens[1]);
		Assert.Contains("lock2", screens[1]);
		Assert.Contains("carName2", screens[1]);
		Assert.DoesNotContain("owned", screens[1]);
		// The second car stands where Car1 idled on the title, and Car1 has moved off to z 47.7.
		Assert.Equal(new[] { -6.5f, -17.8f, -2.3f }, Play.Where(output, "Car2")[0]);
		Assert.Equal(47.7f, Play.Where(output, "Car1")[0][2], 1);
		Assert.Contains("carName3", screens[2]);
		Assert.Contains("price: 800", screens[2]);
		Assert.Contains("carName2", screens[3]);
		Assert.Contains("welcomePanel", screens[4]);
	}

	[Fact]
	public void SelectStopsAtTheFirstAndTheLastCar() {
		// onPrevClick on the first car and a third onNextClick on the last must change nothing.
		string output = Play.Run("click onPlayClick; run 40; click onPrevClick; show;"
			+ " click onNextClick; click onNextClick; click onNextClick; run 100; show; where Car3");
		string[] screens = Play.Screens(output);
		Assert.Contains("carName1", screens[0]);
		Assert.Contains("carName3", screens[1]);
		Assert.DoesNotContain("carName2", screens[1]);
		Assert.Contains("Car3 (-6.5, -17.8, -2.3)", output);
	}

	[Fact]
	public void BuyingUnlocksTheCarTakesItsPriceAndLastsAfterARestart() {
		Play.Saved("coins=1000");
		// 1000 coins less the second car's 300 price leaves the 700 checked below.
		string bought = Play.Screens(Play.Run("click onPlayClick; run 40; click onNextClick; click onBuyClick; show"))[0];
		Assert.Contains("owned", bought);
		Assert.Contains("bankedCoins: 700", bought);
		Assert.Contains("onSelectPlayClick", bought);
		Assert.DoesNotContain("lock2", bought);
		// A new process reads the same prefs file, so ownership and the balance must have been
		// saved.
		string restarted = Play.Screens(Play.Run("click onPlayClick; run 40; click onNextClick; show"))[0];
		Assert.Contains("owned", restarted);
		Assert.Contains("bankedCoins: 700", restarted);
	}

	[Fact]
	public void BuyingWithTooFewCoinsChangesNothing() {
		// One coin short of the 300 price.
		Play.Saved("coins=299");
		string screen = Play.Screens(Play.Run("click onPlayClick; run 40; click onNextClick; click onBuyClick; show"))[0];
		Assert.Contains("onBuyClick", screen);
		Assert.Contains("bankedCoins: 299", screen);
		Assert.DoesNotContain("owned", screen);
		// Reads the prefs file directly, so a saved unlock2 key fails the test even if the screen
		// looked right.
		Assert.DoesNotContain("unlock2", Play.Prefs);
	}

	[Fact]
	public void PlayOnAnOwnedCarRacesWithItsLifeAndTopSpeed() {
		Play.Saved("unlock2=1");
		// unlock2=1 makes the second car owned without buying it. After the countdown, 150 frames
		// of UpArrow must reach 158 to 162.
		string output = Play.Run("click onPlayClick; run 40; click onNextClick; click onSelectPlayClick; run 330; run 150 UpArrow; show");
		string screen = Play.Screens(output)[0];
		Assert.Contains("sound: Main_music stops", output);
		Assert.Contains("life2", screen);
		Assert.DoesNotContain("life3", screen);
		Assert.InRange(Play.Number(screen, "speed"), 158, 162);
	}

	[Fact]
	public void AdButtonsReachTheAdService() {
		// Three of these clicks must show the gift interstitial, and the moregame link must
		// appear.
		string menu = Play.Run("click OnShowGift; click onRateBtnClick; click onMoreGameClick; click onGetFreeBtnClick");
		Assert.Equal(3, Play.Count(menu, "ad: showInterstitialAd gamegift"));
		Assert.Contains("ad: linkTo moregame", menu);
		string race = Play.Run(Play.Race + "; click onPauseClick; run 40; click onRateClick; click onMoreClick; click OnGetGift");
		Assert.Equal(2, Play.Count(race, "ad: showInterstitialAd gamegift"));
		Assert.Contains("ad: linkTo moregame", race);
	}
}
