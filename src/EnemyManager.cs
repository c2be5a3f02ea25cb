using UnityEngine;

/// <summary>
/// Keeps the traffic cars in the lanes ahead of the player. A car the player has passed is laid
/// ahead again; reset lays them all ahead anew.
/// </summary>
public class EnemyManager : MonoBehaviour {
	public GameObject Enemy;
	public int EnemyNum = 3;

	private static GameObject[] enemies = new GameObject[0];
	private static Transform _player;

	void Awake() {
		_player = GameObject.Find("Player").transform;
		enemies = new GameObject[EnemyNum];
		for (int i = 0; i < EnemyNum; i++) {
			enemies[i] = (GameObject)Instantiate(Enemy);
		}
		reset();
	}

	void Update() {
		if (Player.gameState != Constant.State_Normal) {
			return;
		}
		foreach (GameObject enemy in enemies) {
			if (enemy.transform.position.z < _player.position.z - 100) {
				layAhead(enemy, 1500);
			}
		}
	}

	public static void reset() {
		for (int i = 0; i < enemies.Length; i++) {
			layAhead(enemies[i], 600 + i * 500);
		}
	}

	private static void layAhead(GameObject enemy, float distance) {
		enemy.transform.position = new Vector3(CoinInit.CoinPosition[Random.Range(0, 3)], 0, _player.position.z + distance);
	}
}
