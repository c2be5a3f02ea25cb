using UnityEngine;

/// <summary>
/// On every coin. While the magnet is on, coins a short way ahead fly to the player; once the
/// player has passed the row's last coin, the row is laid ahead again. Nothing moves while
/// isSleep (Pause sets it during a crash).
/// </summary>
public class Move : MonoBehaviour {
	public bool isSleep = false;
	private Transform _transform;
	private Transform _player;
	private CoinTrigger _coin;

	void Awake() {
		_transform = transform;
		_player = GameObject.Find("Player").transform;
		_coin = GetComponent<CoinTrigger>();
	}

	void Update() {
		if (isSleep || Player.gameState != Constant.State_Normal) {
			return;
		}
		float ahead = _transform.position.z - _player.position.z;
		if (Player.powerup_magnet && ahead > 0 && ahead < 300) {
			_transform.position = Vector3.Lerp(_transform.position, _player.position, Time.deltaTime * 10);
		}
		// Coin 5 ends the row.
		if (_coin.id == 5 && ahead < -100) {
			CoinInit.resetPosition();
		}
	}
}
