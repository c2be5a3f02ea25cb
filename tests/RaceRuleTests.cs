/*
 * Runs the game's rules in this process. Engine.Frame advances one frame, Click sends a handler
 * name to the UI object, and the tests move traffic, items or coins onto the player and then read
 * Player's static fields. StartRace resets prefs and walks through the menu, select and the
 * 330-frame countdown, then asserts the racing state.
 */
using UnityEngine;
using Xunit;

/// <summary>The crash and power-up rules, in this process: the host's levels run frame by frame,
/// with the tests putting a car or an item where the player is.</summary>
public class RaceRuleTests {
	internal static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }

	internal static void Click(string handler) => GameObject.Find("UI").SendMessage(handler);

	static Transform StartRace() {
		Play.Saved();
		Engine.levels[0] = Levels.Menu;
		Engine.levels[1] = Levels.Race;
		Player.gameState = Constant.State_Main;
		Engine.LoadLevel(0);
		Click("onPlayClick");
		Frames(40);
		Click("onSelectPlayClick");
		Frames(330);
		Assert.Equal(Constant.State_Normal, Player.gameState);
		return GameObject.Find("Player").transform;
	}

	/// <summary>Drives a traffic car into the player, from well ahead.</summary>
	static void Crash(Transform player) {
		Transform car = GameObject.Find("Traffic(Clone)").transform;
		car.position = player.position + new Vector3(0, 0, 300);
		Frames(1);
		car.position = player.position;
		Frames(2);
	}

	[Fact]
	public void ACrashTakesOneLifeNoneWhileBlinkingOrProtectedAndTheLastEndsTheGame() {
		Transform player = StartRace();
		Crash(player);
		Assert.Equal(2, Player.life);
		Crash(player);
		Assert.Equal(2, Player.life);
		Frames(130);
		Player.powerup_invincible = true;
		Crash(player);
		Assert.Equal(2, Player.life);
		Player.powerup_invincible = false;
		Player.powerup_invisible = true;
		Crash(player);
		Assert.Equal(2, Player.life);
		Player.powerup_invisible = false;
		Crash(player);
		Assert.Equal(1, Player.life);
		Frames(130);
		Crash(player);
		Frames(40);
		Assert.Equal(0, Player.life);
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		Assert.Equal((int)Player.getCurScore(), AssetsManager.checkTop(0)[0]);
	}

	[Fact]
	public void APowerUpEndsAfterFifteenSecondsOfRacingAlsoWithAPauseBetween() {
		Transform player = StartRace();
		GameObject boost = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("ItemManager").GetComponent<ItemManager>().Jiasu);
		Frames(1);
		boost.transform.position = player.position;
		Frames(1);
		Assert.True(Player.powerup_invincible);
		// At 60 frames a second, fifteen seconds is 900 frames. The 300 + 40 + 540 = 880 frames
		// outside the pause keep the power-up on; counting the 40 paused frames as well would give
		// 920. After 70 more frames the total is 950 and the power-up has ended.
		Frames(5 * 60);
		Click("onPauseClick");
		Frames(40);
		Click("onResumeClick");
		Frames(40);
		Frames(9 * 60);
		Assert.True(Player.powerup_invincible);
		Frames(70);
		Assert.False(Player.powerup_invincible);
	}

	[Fact]
	public void ThePassedTrafficIsLaidAheadAgain() {
		Transform player = StartRace();
		Transform car = GameObject.Find("Traffic(Clone)").transform;
		// Placed 150 behind the player, the car must be laid more than 1000 ahead after one frame.
		car.position = player.position - new Vector3(0, 0, 150);
		Frames(1);
		Assert.True(car.position.z > player.position.z + 1000);
	}

	[Fact]
	public void TheMagnetPullsInACoinOutOfReachAhead() {
		Transform player = StartRace();
		Transform coin = GameObject.Find("coin1").transform;
		// A coin 20 to the side and 150 ahead stays uncollected for 20 frames without the magnet
		// and is collected with it.
		coin.position = player.position + new Vector3(20, 5, 150);
		Frames(20);
		Assert.Equal(0, Player.coins);
		Player.powerup_magnet = true;
		coin.position = player.position + new Vector3(20, 5, 150);
		Frames(20);
		Assert.Equal(1, Player.coins);
	}
}
