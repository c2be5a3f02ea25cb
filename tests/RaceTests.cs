/*
 * Plays whole races in a separate game process for each Run, mostly starting from Play.Race. It
 * checks the HUD, driving, pickups, police, game over, pause and sound through shown screens,
 * where answers and printed sound and ad lines. Runs inside one test share the prefs file, so a
 * later Run sees what an earlier one saved.
 */
using Xunit;

public class RaceTests {
	public RaceTests() { Play.Saved(); }

	[Fact]
	public void CountdownThenRacingWithTheHud() {
		// The shows come 60, 120, 180 and 240 frames after selecting and catch 3, 2, 1 and GO. At
		// 390 frames the ready screen is gone.
		string[] screens = Play.Screens(Play.Run("click onPlayClick; run 40; click onSelectPlayClick;"
			+ " run 60; show; run 60; show; run 60; show; run 60; show; run 150; show"));
		Assert.Contains("count3: 3", screens[0]);
		Assert.Contains("count2: 2", screens[1]);
		Assert.Contains("count1: 1", screens[2]);
		Assert.Contains("countGO: GO", screens[3]);
		Assert.DoesNotContain("readyBG", screens[4]);
		foreach (string hud in new[] { "life3", "time: 00:00:01", "distance: ", "score: ", "coins: x0", "speed: ", "gaugeLeft fill 0." })
			Assert.Contains(hud, screens[4]);
	}

	[Fact]
	public void DesktopDrivingAcceleratesSteersWithinTheRoadAndTheRoadAndCameraFollow() {
		string output = Play.Run(Play.Race + "; run 120 UpArrow; show; where flame; run 240; show; where flame;"
			+ " run 60 LeftArrow; where Player; run 120 RightArrow; where Player; where Main Camera; where RailL; where Road1(Clone)");
		string[] screens = Play.Screens(output);
		// After 120 frames of UpArrow the speed is 115 to 121. After 240 frames without throttle
		// it falls below 110 and the flame hides.
		Assert.InRange(Play.Number(screens[0], "speed"), 115, 121);
		Assert.Contains("gaugeLeft fill 0.3", screens[0]);
		Assert.Contains("sound: acceleration plays", output);
		Assert.EndsWith("shown", Play.Lines(output, "flame ")[0]);
		Assert.True(Play.Number(screens[1], "speed") < 110);
		Assert.EndsWith("hidden", Play.Lines(output, "flame ")[1]);
		float[][] player = Play.Where(output, "Player");
		Assert.Equal(-32, player[0][0]);
		Assert.Equal(32, player[1][0]);
		// The camera must trail the player by 60 in z, RailL must stay level with the player, and
		// a road clone must lie ahead.
		Assert.Equal(player[1][2] - 60, Play.Where(output, "Main Camera")[0][2], 1);
		Assert.Equal(player[1][2], Play.Where(output, "RailL")[0][2], 1);
		Assert.True(Play.Where(output, "Road1(Clone)")[0][2] > player[1][2]);
	}

	[Fact]
	public void AndroidTiltSteersAndAHeldTouchAccelerates() {
		// Tilt -0.3 must carry the player past x 20, and tilt 0.3 back more than 20 to the left.
		// Then 60 touched frames must reach 115 to 121.
		string output = Play.Run(Play.Race + "; tilt -0.3; run 60; where Player; tilt 0.3; run 60; where Player; tilt 0; run 60 touch; show", "--android");
		float[][] player = Play.Where(output, "Player");
		Assert.True(player[0][0] > 20);
		Assert.True(player[1][0] < player[0][0] - 20);
		Assert.Contains("sound: acceleration plays", output);
		Assert.InRange(Play.Number(Play.Screens(output)[0], "speed"), 115, 121);
	}

	/// <summary>Steers from the middle lane to x with the arrow keys, holding UpArrow.</summary>
	static string Steer(float x) => x > 1 ? $"run {(int)((x - 1) / 1.5f)} UpArrow RightArrow" : x < 1 ? $"run {(int)((1 - x) / 1.5f)} UpArrow LeftArrow" : "run 1 UpArrow";

	[Fact]
	public void CoinsArePickedUpCountedAndTheirRowComesBack() {
		// The first run only finds coin1's lane. The second run steers into it and must collect
		// six coins, after which coin1 lies more than 500 ahead.
		float lane = Play.Where(Play.Run(Play.Race + "; where coin1"), "coin1")[0][0];
		string output = Play.Run(Play.Race + "; run 120 UpArrow; " + Steer(lane) + "; run 130 UpArrow; show; where coin1; where Player");
		Assert.Equal(6, Play.Count(output, "sound: coin plays"));
		string screen = Play.Screens(output)[0];
		Assert.Contains("coins: x6", screen);
		Assert.Contains("coinSprite(Clone) at", screen);
		Assert.True(Play.Where(output, "coin1")[0][2] > Play.Where(output, "Player")[0][2] + 500);

		// Steering left misses every coin, yet the row is still laid ahead again.
		string passed = Play.Run(Play.Race + "; run 30 LeftArrow; run 300 UpArrow; where coin1; where Player");
		Assert.Equal(0, Play.Count(passed, "sound: coin plays"));
		Assert.True(Play.Where(passed, "coin1")[0][2] > Play.Where(passed, "Player")[0][2] + 500);
	}

	[Fact]
	public void APowerUpIsPickedUpShowsItsIconAndEndsAfterFifteenSecondsAndAMissedOneIsDropped() {
		string[] names = { "Jiasu", "Xitie", "Yinshen" }, icons = { "boostIcon", "magnetIcon", "ghostIcon" };
		string first = Play.Run(Play.Race + "; run 700 UpArrow; where Jiasu(Clone); where Xitie(Clone); where Yinshen(Clone); run 400 UpArrow; where Player;"
			+ " where Jiasu(Clone); where Xitie(Clone); where Yinshen(Clone)");
		// The first kind that answers a where is the item that spawned; names and icons share
		// indexes.
		int kind = Array.FindIndex(names, n => Play.Where(first, n + "(Clone)").Length > 0);
		float[][] item = Play.Where(first, names[kind] + "(Clone)");
		// After driving on, the item must either give no second answer or lie ahead of the player.
		Assert.True(item.Length == 1 || item[1][2] > Play.Where(first, "Player")[0][2]);

		// Screens 150 and 690 frames after steering must keep the icon, and the screen at 1110
		// must have lost it.
		string output = Play.Run(Play.Race + "; run 700 UpArrow; " + Steer(item[0][0]) + "; run 150 UpArrow; show; where car; run 540 UpArrow; show; run 420 UpArrow; show; where car");
		string[] screens = Play.Screens(output);
		Assert.Contains(icons[kind], screens[0]);
		Assert.Contains(icons[kind], screens[1]);
		Assert.DoesNotContain(icons[kind], screens[2]);
		if (names[kind] == "Yinshen") Assert.Contains("shader Particles/Additive", Play.Lines(output, "car ")[0]);
		Assert.DoesNotContain("shader Particles/Additive", Play.Lines(output, "car ")[1]);
	}

	[Fact]
	public void PoliceChaseWithASirenAndCrashesCostALife() {
		// With no throttle, the life is lost between the shows. The player must then be at x 1,
		// with the police more than 50 behind.
		string chase = Play.Run(Play.Race + "; run 30 LeftArrow; run 420; show; run 240; show; where Player; where Police");
		string[] screens = Play.Screens(chase);
		Assert.Contains("sound: siren plays", chase);
		Assert.Contains("life3", screens[0]);
		Assert.Contains("life2", screens[1]);
		Assert.DoesNotContain("life3", screens[1]);
		Assert.Equal(1, Play.Where(chase, "Player")[0][0]);
		Assert.True(Play.Where(chase, "Police")[0][2] < Play.Where(chase, "Player")[0][2] - 50);

		// Full throttle in the middle lane for 360 frames must cost a life.
		string traffic = Play.Run(Play.Race + "; run 360 UpArrow; show");
		Assert.DoesNotContain("life3", Play.Screens(traffic)[0]);
		Assert.Contains("life2", Play.Screens(traffic)[0]);
	}

	[Fact]
	public void GameOverShowsTheResultThenRankListAgainMainAndSelectWithTheCoinsBanked() {
		// A fresh player's best is 0. The rank list must hold this score as both best and last,
		// and select must bank the coins won.
		string over = Play.Run(Play.Race + "; run 3000 UpArrow; show; click onScoreClick; run 60; show; click onRankBackClick; run 60; show;"
			+ " click onSelectClick; run 60; show");
		string[] screens = Play.Screens(over);
		int score = Play.Number(screens[0], "finalScore"), coins = Play.Number(screens[0], "finalCoins");
		Assert.True(score > 0 && coins > 0);
		foreach (string result in new[] { "bestScore: 0", "finalDistance: ", "finalTime: 00:00:", "onAgainClick" })
			Assert.Contains(result, screens[0]);
		Assert.Contains("best1: " + score, screens[1]);
		Assert.Contains("last: " + score, screens[1]);
		Assert.Contains("finalScore: " + score, screens[2]);
		Assert.Contains("selectPanel", screens[3]);
		Assert.Contains("bankedCoins: " + coins, screens[3]);

		string again = Play.Run(Play.Race + "; run 3000 UpArrow; click onAgainClick; run 60; show; run 300; show");
		Assert.Contains("count3: 3", Play.Screens(again)[0]);
		Assert.Contains("life3", Play.Screens(again)[1]);
		// This later process reads the saved prefs, so its result screen must show the score as
		// the best.
		Assert.Contains("bestScore: " + score, Play.Screens(Play.Run(Play.Race + "; run 3000 UpArrow; show"))[0]);
		Assert.Contains("welcomePanel", Play.Screens(Play.Run(Play.Race + "; run 3000 UpArrow; click onMainClick; run 60; show"))[0]);
	}

	[Fact]
	public void RankListBackReturnsToGameOverAlsoAfterAnEarlierPause() {
		string screen = Play.Screens(Play.Run(Play.Race + "; click onPauseClick; run 40; click onResumeClick; run 40; run 3000 UpArrow;"
			+ " click onScoreClick; run 60; click onRankBackClick; run 60; show"))[0];
		Assert.Contains("finalScore: ", screen);
		Assert.Contains("onAgainClick", screen);
	}

	[Fact]
	public void PauseAndResumeByButtonAndEscapeThenRankListMainAndSelectFromPause() {
		// Escape must pause and resume like the buttons do. From pause, the rank list shows best1:
		// 0 and its back button returns to the pause screen.
		string[] screens = Play.Screens(Play.Run(Play.Race + "; click onPauseClick; run 40; show; click onResumeClick; run 40; show;"
			+ " run 1 Escape; run 40; show; run 1 Escape; run 40; show; click onPauseClick; run 40; click onScoreClick; run 60; show;"
			+ " click onRankBackClick; run 60; show; click onSelectClick; run 60; show"));
		Assert.Contains("onResumeClick", screens[0]);
		Assert.DoesNotContain("pausePanel", screens[1]);
		Assert.Contains("onResumeClick", screens[2]);
		Assert.DoesNotContain("pausePanel", screens[3]);
		Assert.Contains("best1: 0", screens[4]);
		Assert.Contains("onResumeClick", screens[5]);
		Assert.Contains("selectPanel", screens[6]);
		Assert.Contains("welcomePanel", Play.Screens(Play.Run(Play.Race + "; click onPauseClick; run 40; click onMainClick; run 60; show"))[0]);
	}

	[Fact]
	public void SoundMutesAndUnmutesWhileRacing() {
		string output = Play.Run(Play.Race + "; run 10; click onSoundClick; run 10; show; click onSoundClick; run 10; show");
		string[] screens = Play.Screens(output);
		Assert.Contains("sound: engine stops", output);
		Assert.Contains("soundOff", screens[0]);
		// The engine sound plays twice in all, once before the mute and once after unmuting.
		Assert.Equal(2, Play.Count(output, "sound: engine plays"));
		Assert.Contains("soundOn", screens[1]);
	}
}
