/*
 * Checks the saved-data and showroom rules by calling the game's code directly; xUnit builds a
 * fresh instance for each test, so the constructor's Play.Saved() runs first every time.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules under the saved data and the showroom, run in this process through the game's own code.</summary>
public class RuleTests {
	public RuleTests() { Play.Saved(); }

	[Fact]
	public void TopListKeepsTheFiveBestHighestFirstAndTheLastScore() {
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, AssetsManager.checkTop(0));
		foreach (int score in new[] { 300, 100, 500, 200, 400 }) AssetsManager.checkTop(score);
		// 50 is below all five kept scores, so the list comes back unchanged, highest first.
		Assert.Equal(new[] { 500, 400, 300, 200, 100 }, AssetsManager.checkTop(50));
		// 600 enters at the top and 100 drops off the end.
		Assert.Equal(new[] { 600, 500, 400, 300, 200 }, AssetsManager.checkTop(600));
		AssetsManager.checkTop(0);
		Assert.Contains("lastScore=600", Play.Prefs);
	}

	[Fact]
	public void ConfigLoadsTheCarsAndASavedUnlockSurvivesANewLoad() {
		// Clearing isLoad makes getLocalConfig load the config again.
		AssetsManager.isLoad = false;
		AssetsManager.getLocalConfig();
		Assert.Equal(4, AssetsManager.carData.Length);
		Assert.Equal("Racer", AssetsManager.carData[2].carName);
		Assert.Equal("300", AssetsManager.carData[2].price);
		Assert.True(AssetsManager.carIsUnlocked(1));
		Assert.False(AssetsManager.carIsUnlocked(2));
		// With unlock2=1 among the saved values, a new load keeps car 2 unlocked, while car 3
		// stays locked.
		Play.Saved("unlock2=1");
		AssetsManager.isLoad = false;
		AssetsManager.getLocalConfig();
		Assert.True(AssetsManager.carIsUnlocked(2));
		Assert.False(AssetsManager.carIsUnlocked(3));
	}

	[Fact]
	public void TheShownCarSlidesToTheShowroomSpotAndIdlesWhereverTheShowerStands() {
		Engine.levels[0] = Levels.Menu;
		Player.gameState = Constant.State_Main;
		Engine.LoadLevel(0);
		Transform shower = GameObject.Find("CarShower").transform;
		// Moving the shower away from the origin shows that the slide target is local to the
		// shower.
		shower.position = new Vector3(0, 0, 100);
		RaceRuleTests.Click("onPlayClick");
		RaceRuleTests.Frames(40);
		RaceRuleTests.Click("onNextClick");
		RaceRuleTests.Frames(100);
		Transform car = shower.FindChild("Car2");
		Assert.True(car.localPosition == CarShower.posVec);
		Assert.True(car.GetComponent<Animation>().enabled);
	}
}
