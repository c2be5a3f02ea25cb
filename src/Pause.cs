/*
 * Handles a crash. Begin freezes play and strips all power-ups. The next Update of a Pause
 * component then sees isEnabled and runs End, which resets positions and wakes the coins, or ends
 * the game when no lives remain.
 */
using UnityEngine;

/// <summary>
/// Pauses and resumes the game.
/// </summary>
public class Pause : MonoBehaviour {
	public static float Pause_Time;
	public static bool isEnabled = false;
	
	void Update() {
		if (isEnabled) {
			End();
		}
	}
	
	/// <summary>
	/// Begins the pause.
	/// </summary>
	public static void Begin() {
		SoundsManager.instance.AccSounds_STOP();
		if (Player.life <= 0) {
			SoundsManager.instance.Destroy_sound();
		}
		isEnabled = true;
		Pause_Time = 0;
		Controller.isControlAble = false;
		
		// Setting colliderTime to 0 together with invincible starts Player.Update's two-second
		// blink, and the player stays asleep for that time. Setting ratio to 0 restarts the speed
		// ramp.
		Player.colliderTime = Pause_Time;
		Player.invincible = true;
		Player.ratio = 0;
		
		Player.powerup_magnet = false;
		Player.powerup_invincible = false;
		Player.powerup_invisible = false;
		Player.powerupTime_xitie = 0;
		Player.powerupTime_jiasu = 0;
		Player.powerupTime_yinshen = 0;
		
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		foreach (GameObject item in coins) {
			item.GetComponent<Move>().isSleep = true;
		}
		Player.isSleep = true;
	}
	
	/// <summary>
	/// Ends the pause.
	/// </summary>
	void End() {
		isEnabled = false;
		// Restores the same shader that Player.powerupControl restores when the ghost power-up
		// expires.
		Player.getSelectedCar().transform.FindChild("car").gameObject.renderer.material.shader = Shader.Find("Unlit/Texture");
		
		GameObject _player = GameObject.Find("Player");
		GameObject _police = GameObject.Find("Police");
		// Re-centres the player at x 1 and puts the police 100 units behind it at height 3.
		_player.transform.position = new Vector3(1, _player.transform.position.y, _player.transform.position.z);
		_police.transform.position = new Vector3(_player.transform.position.x, 3, _player.transform.position.z - 100);
		EnemyManager.reset();
		
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		foreach (GameObject item in coins) {
			item.GetComponent<Move>().isSleep = false;
		}
		if (Player.life <= 0) {
			MainGameUI.instance.gameOver();
			AssetsManager.checkTop((int)Player.getCurScore());
		}
	}
}
