/*
 * Holds the run's shared state in static fields that the police, pause, road and power-up code
 * read and write. Start installs the chosen car and then calls resetGame, which lays out a fresh
 * run. While the state is Normal, Update advances the timers, distance and speed ratio and drives
 * the blinking, and each power-up expires by its own timer. getRatio and getTimeFactor turn this
 * state into the speed factors that other movers use. resetGame reads _instance, so setInstance
 * must run first.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Player.
/// </summary>
public class Player : MonoBehaviour {
	private static GameObject selectedCar;
	public static CarModel carData;
	
	public int CarNum = 6;
	public static int life = 3;
	public static float maxSpeed = 1.0f;
	/// <summary>
	/// Indexed by the car data's maxSpeed string parsed as an int, so that value must be 0 to 4.
	/// </summary>
	public static float[] speedArr = new float[]{1.2f, 1.4f, 1.6f, 1.7f, 1.8f};
	
	public static int aSpeed = 1;
	public static int control = 1;
	
	public static int coins = 0;
	public static int items = 0;
	public static float ratio = 0.1f;
	public static int gameState = Constant.State_Main;
	public static int NextState = Constant.State_Ready;
	public static bool isSleep = false;
	public static float gameTime = 0;
	public static bool isAcc = false;
	private static bool isActive = true;
	
	
	public static float distance = 0;
	public static int curScore = 0;
	public static int highScore = 0;
	public static float time = 0;
	public static bool GameOver = false;
	public static bool invincible = false;
	public static float colliderTime = 0;
	public static bool powerup_invincible = false;
	public static bool powerup_magnet = false;
	public static bool powerup_invisible = false;
	public static float powerupTime = 0;
	public static float powerupTime_xitie = 0;
	public static float powerupTime_jiasu = 0;
	public static float powerupTime_yinshen = 0;
	
	private static bool powerup_invincible_tag = false;
	
	
	// Single Instance
	private static Player _instance = null;
	
	void Start() {
		Application.targetFrameRate = 60;
		GameOver = false;
		setInstance();
		StartCoroutine("initPlayer");
	}
	
	public void setInstance() {
		_instance = this;
	}
	
	public static Player getInstance() {
		return _instance;
	}
	
	public IEnumerator initPlayer() {
		// Swaps the placeholder car child for the chosen car from PlayCars, named "Car" plus
		// CarShower.selectedIndex, copying its local pose, and then hides the placeholder.
		GameObject car = transform.FindChild("car").gameObject;
		selectedCar = GameObject.Find("PlayCars").transform.FindChild("Car" +(CarShower.selectedIndex)).gameObject;
		
		selectedCar.transform.parent = transform;
		selectedCar.transform.localPosition = car.transform.localPosition;
		selectedCar.transform.localEulerAngles = car.transform.localEulerAngles;
		selectedCar.tag = Constant.Player;
		transform.FindChild("car").gameObject.SetActiveRecursively(false);
		
		carData = AssetsManager.carData[CarShower.selectedIndex];
		maxSpeed = speedArr[int.Parse(carData.maxSpeed)];
		aSpeed = int.Parse(carData.aSpeed);
		control = int.Parse(carData.control);
		
		// Cars are numbered 1 to CarNum, and every unchosen one is destroyed.
		for (int i = 1; i <=CarNum; i++) {
			if (i != CarShower.selectedIndex) {
				Destroy(GameObject.Find("Car" + i));
			}
		}
		// Destroy takes effect at the end of the frame, so resetGame runs after the unchosen cars
		// are removed.
		yield return new WaitForSeconds(0.001f);
		resetGame();
	}
	
	public static void resetGame() {
		gameState = Constant.State_Ready;
		GameObject _player = _instance.gameObject;
		Camera.mainCamera.transform.position = new Vector3(Camera.mainCamera.transform.position.x,
			Camera.mainCamera.transform.position.y, -60);
		_player.transform.position = new Vector3(1, 0, -75);
		_player.transform.rotation = Quaternion.identity;
		// The camera and player start behind the line, and the player glides to z 10 over 3
		// seconds. The game state stays Ready here.
		iTween.MoveTo(_player, iTween.Hash("z", 10, "time", 3));
		GameObject _police = GameObject.Find("Police");
		_police.transform.position = new Vector3(0, 3, -150);
		// Banks the previous run's coins into PlayerPrefs before coins is zeroed.
		savePlayerCoin();
		curScore = 0;
		distance = 0;
		time = 0;
		life = int.Parse(carData.life);
		coins = 0;
		ItemManager.ItemId = 0;
		powerup_invincible = false;
		powerup_magnet = false;
		powerup_invisible = false;
		powerup_invincible_tag = false;
		powerupTime = 10;
		powerupTime_xitie = 0;
		powerupTime_jiasu = 0;
		powerupTime_yinshen = 0;
		RoadManager manager = GameObject.Find("RoadManager").GetComponent<RoadManager>();
		manager.reset();
		EnemyManager.reset();
		CoinInit.resetPosition();
		ItemManager.init();
		MainGameUI.instance.StartCoroutine("gameStart");
	}
	
	void Update() {
		if (gameState == Constant.State_Normal) {
			updatePowerup();
			updateDistance();
			updateRateByTime();
			time += Time.deltaTime;
			powerupTime += Time.deltaTime;
			
			if (powerup_invisible) {
				powerupTime_yinshen += Time.deltaTime;
			}
			
			if (powerup_magnet) {
				powerupTime_xitie += Time.deltaTime;
			}
			
			if (powerup_invincible) {
				powerupTime_jiasu += Time.deltaTime;
			}
			
			if (life == 0) {
				GameOver = true;
			}
			
			
			// After a crash, Pause.Begin sets invincible with colliderTime 0. After 2 seconds,
			// protection ends and the player wakes, so distance counting and road recycling
			// resume.
			if (invincible) {
				colliderTime += Time.deltaTime;
				if (colliderTime > 2) {
					invincible = false;
					isSleep = false;
				}
			}
			if (invincible) {
				bool _visible = false;
				// Time is cut into 1/80 s steps, and the car is visible on one step in eight, so
				// it flashes on for 12.5 ms every 0.1 s. This runs after updatePowerup, so during
				// the blink it overrides the ghost flicker.
				if (Mathf.Floor(Time.time * 80) % 8 == 0) {
					_visible = true;
				}
				if (isActive) {
					transform.GetComponentInChildren<MeshRenderer>().enabled = _visible;
				}
			} else {
				if (isActive) {
					transform.GetComponentInChildren<MeshRenderer>().enabled = true;
				}
			}
		}
		
		
		// Runs in every state, though the power-up timers only grow in Normal.
		powerupControl();
	}
	
	//隐身道具的特效
	private void updatePowerup() {
		if (powerup_invisible) {
			bool _visible = false;
			// Hidden on one 0.05 s step out of five, which is 0.05 s of every 0.25 s.
			if (!(Mathf.Floor(Time.time * 20) % 5 == 0)) {
				_visible = true;
			}
			if (isActive) {
				transform.GetComponentInChildren<MeshRenderer>().enabled = _visible;
			}
		}
	}
	
	/// <summary>
	/// Updates the distance.刷新
	/// </summary>
	private void updateDistance() {
		if (!isSleep && gameState == Constant.State_Normal) {
			// Round(100 × ratio × 0.01) is Round(ratio) per frame: ratio 0.3 adds 0, 0.8 adds 1
			// and 1.6 adds 2.
			distance = distance + Mathf.Round(100 * getRatio() * 0.01f);
		}
	}
	
	/// <summary>
	/// 玩家速度随时间变化
	/// </summary>
	private void updateRateByTime() {
		if (ratio < 1.00f) {
			// Closes 1% of the gap to 1.0 each frame. Starting from 0, ratio reaches about 0.5
			// after 69 frames and never quite reaches 1.
			ratio += (1.00f - ratio) * 0.010f;
		}
		
		if (powerup_invincible_tag) {
			// While the boost is on, ratio becomes 3 and stays there after the boost ends.
			// getRatio therefore keeps returning maxSpeed until Pause.Begin zeroes ratio.
			ratio = 3;
		}
	}
	
	/// <summary>
	/// Adds the score.
	/// </summary>
	/// <param name="_score">_score.</param>
	public static void addScore(int _score) {
		coins += _score;
	}
	
	/// <summary>
	/// Adds the item.
	/// </summary>
	/// <param name="_item">_item.</param>
	public static void addItem(int _item) {
		items += _item;
	}
	
	/// <summary>
	/// 人物的速度
	/// </summary>
	public static float getRatio() {
		// Sets the boost tag as a side effect, which updateRateByTime reads. The result never
		// exceeds maxSpeed: ratio 0.5 with maxSpeed 1.4 gives 0.5, and 1.4 during a boost.
		float _return = ratio;
		if (powerup_invincible) {
			powerup_invincible_tag = true;
			_return = maxSpeed;
		} else {
			powerup_invincible_tag = false;
		}
		if (_return > maxSpeed) {
			_return = maxSpeed;
		}
		return _return;
	}
	
	/// 플레이어가 실행 시간
	public static float getTimeFactor() {
		// Stays 1 for the first 50 s of Normal time, then grows to 2 at 100 s; 75 s gives 1.5.
		float _return = time * 0.02f;
		if (_return < 1) {
			_return = 1;
		}
		if (_return > 2) {
			_return = 2;
		}
		
		return _return;
	}
	
	/// <summary>
	/// Gets the cur score.
	/// </summary>
	/// <returns>The cur score.</returns>
	public static float getCurScore() {
		// savePlayerCoin empties coins into PlayerPrefs, so this score counts only coins gathered
		// since the last save.
		return coins + distance + items;
	}
	
	/// <summary>
	/// Gets the acc state.
	/// </summary>
	/// <returns><c>true</c>, if acc state was gotten, <c>false</c> otherwise.</returns>
	public static bool getAccState() {		
		if (gameState == Constant.State_Normal && isAcc && !invincible) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Players the coin save.
	/// </summary>
	public static void savePlayerCoin() {
		int _temp = PlayerPrefs.GetInt("coins");
		PlayerPrefs.SetInt("coins", _temp + coins);
		coins = 0;
	}
	
	public static int getHighScore() {
		return AssetsManager.checkTop(0)[0];
	}
	
	/// <summary>
	/// Gets the selected car.
	/// </summary>
	/// <returns>The selected car.</returns>
	public static GameObject getSelectedCar() {
		return selectedCar;
	}
	
	/// <summary>
	/// A crash into a traffic car or the police costs one life, except while the car blinks after
	/// a crash or a boost or ghost power-up protects it. Pause.End ends the game at no lives.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if ((other.tag == "Enemy" || other.tag == "Police") && gameState == Constant.State_Normal
			&& !invincible && !powerup_invincible && !powerup_invisible) {
			// Begin sets invincible, so further hits in the next 2 seconds are ignored.
			life--;
			Pause.Begin();
		}
	}
	
	public void powerupControl() {
		// Each power-up ends once its own timer passes 15 s. resetGame and Pause.Begin zero these
		// timers.
		if (powerup_invisible && powerupTime_yinshen > 15 && powerupTime_yinshen != 0) {
				powerup_invisible = false;
				getSelectedCar().transform.FindChild("car").gameObject.renderer.material.shader = Shader.Find("Unlit/Texture");
		}
		
		if (powerup_magnet && powerupTime_xitie > 15 && powerupTime_xitie != 0) {
			powerup_magnet = false;
		}
		
		if (powerup_invincible && powerupTime_jiasu > 15 && powerupTime_jiasu != 0) {
			powerup_invincible = false;
		}
	}
}
