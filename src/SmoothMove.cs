/*
 * While play runs and the player isn't asleep, each road piece asks RoadManager to recycle the
 * oldest piece whenever the player is more than 400 units past this one.
 */
using UnityEngine;

/// <summary>
/// 平滑的运动.
/// </summary>
public class SmoothMove : MonoBehaviour {
	public int type = 1;
	public int index;
	
	private GameObject _player;
	
	private Transform _transform;
	
	void Awake() {
		_transform = transform;
		_player = GameObject.Find("Player");
	}
	
	void Update () {
		if (Player.gameState == Constant.State_Normal && !Player.isSleep) {
			if (_player) {
				if (_player.transform.position.z - _transform.position.z > 400) {
					RoadManager manager = GameObject.Find("RoadManager").GetComponent<RoadManager>();
					//一次更新一个公路
					manager.updateRoad(type, index);
				}
			}
		}
	}
}
