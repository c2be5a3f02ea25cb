/*
 * Moves an object along z relative to the player, after other updates each frame. Rails track the
 * target exactly, other non-police objects sit 60 units behind it, and police objects chase the
 * player at a speed chosen from the player's speed ratio and run time. Nothing moves unless
 * control is enabled and the game state is Normal. Awake must find the Player object, because
 * Start and the chase read it.
 */
using UnityEngine;

public class ObjectFllow : MonoBehaviour {
	public GameObject target;
	private Transform _transform;
	
	public float speed = 90;
	private GameObject _player;
	
	public float height_y;
	public float anger_x;
	
	void Awake() {
		_transform = gameObject.transform;
		_player = GameObject.Find("Player");
	}
	
	void Start() {
		// Lowers the object by height_y and puts it 200 units behind the player before any chase
		// starts, then tilts it by anger_x about x.
		_transform.position = new Vector3(_transform.position.x, _transform.position.y - height_y, _player.transform.position.z - 200);
		_transform.localEulerAngles = new Vector3(_transform.localEulerAngles.x - anger_x,
			_transform.localEulerAngles.y,
			_transform.localEulerAngles.z);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (Controller.isControlAble && Player.gameState == Constant.State_Normal) {
			if (_transform.name != "RailL") {
				if (_transform.tag == "Police") {
					// The police hold still until the player passes z 500, and also while a ghost
					// or boost power-up is active.
					if (_player.transform.position.z > 500) {
						if (Player.powerup_invisible || Player.powerup_invincible) {
							return;
						}
						// If the police fall more than 300 units behind, they jump to 200 behind.
						if (_transform.position.z < _player.transform.position.z - 300) {
							_transform.position = new Vector3(_transform.position.x, _transform.position.y,
								_player.transform.position.z - 200);
						}
						if (Player.getRatio() < 0.8f) {
							// Step grows with run time, because getTimeFactor runs from 1 up to 2.
							float _z = _transform.position.z + Constant.PLAYER_SPEED * 1.25f * 0.02f * Player.getRatio() * Player.getTimeFactor();
							_transform.position = new Vector3(_transform.position.x, _transform.position.y, _z);
						} else if((Player.getRatio() + 0.010f) > 1.015f) {
							float _z2 = _transform.position.z + Constant.PLAYER_SPEED * 1.25f * 0.02f * Player.getTimeFactor();
							_transform.position = new Vector3(_transform.position.x, _transform.position.y, _z2);
						} else {
							float _z3 = _transform.position.z + Constant.PLAYER_SPEED * 1.65f * 0.02f * (Player.getRatio() + 0.020f) * Player.getTimeFactor();
							_transform.position = new Vector3(_transform.position.x, _transform.position.y, _z3);
						}
						// Closes 5% of the x gap to the player each frame.
						float _x = _transform.position.x + (_player.transform.position.x - _transform.position.x) * 0.05f;
						_transform.position = new Vector3(_x, _transform.position.y, _transform.position.z);
						// The siren plays while the police are within 70 units behind the player.
						if (_transform.position.z + 70 >_player.transform.position.z) {
							SoundsManager.instance.PoliceSounds();
						} else {
							SoundsManager.instance.PoliceSounds_STOP();
						}
					}
				} else {
					_transform.position = new Vector3(_transform.position.x, _transform.position.y, target.transform.position.z - 60);
				}
			} else {
				_transform.position = new Vector3(_transform.position.x, _transform.position.y, target.transform.position.z);
			}
		}
	}
}
