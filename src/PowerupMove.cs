using UnityEngine;

/// <summary>
/// Powerup move.
/// </summary>
public class PowerupMove : MonoBehaviour {
	private Transform _transform;
	/// <summary>
	/// The three lane x positions an item can spawn in.
	/// </summary>
	public int[] powerUpPosX = {-25, 1, 28};
	
	void Awake() {
		_transform = transform;
	}
	
	// Use this for initialization
	void Start () {
		transform.position = getPosition();
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.gameState == Constant.State_Normal) {
			// Once 100 units behind the player, the item is dropped, ItemId is cleared and
			// powerupTime is pushed 10 s forward.
			if (_transform.position.z <= GameObject.Find("Player").transform.position.z - 100) {
				ItemManager.ItemId = 0;
				Player.powerupTime += 10.0f;
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// 随机道具Pos
	/// </summary>
	/// <returns>The position.</returns>
	private Vector3 getPosition() {
		// The int overload of Random.Range excludes the max, so the lane index is 0..2. The item
		// spawns 1000 ahead.
		return new Vector3(powerUpPosX[UnityEngine.Random.Range(0, 3)], 5,
			GameObject.Find("Player").transform.position.z + 1000);
	}
}
