/*
 * Spins the coin each frame. When the player touches it during normal play, it plays a sound,
 * spawns a coin icon with its inset x at -100, moves the coin to the origin and adds one point.
 * Only the coin with id 5 calls CoinInit.resetPosition.
 */
using UnityEngine;
public class CoinTrigger : MonoBehaviour {

	private Transform _transform;

	public GUITexture coinSprite;

	public int id = 0;

	void Awake()
	{
		_transform = gameObject.transform;
	}

	void OnTriggerEnter (Collider other)
	{	
		if (other.tag == Constant.Player && Player.gameState == Constant.State_Normal) {
			SoundsManager.instance.getCoinSounds();
			GUITexture _spr = (GUITexture)Instantiate(coinSprite);
			_spr.pixelInset = new Rect(-100,_spr.pixelInset.y,_spr.pixelInset.width,_spr.pixelInset.height);
			_transform.position = Vector3.zero;
			initPosition();
			Player.addScore(1);
		}
	}
	void Update()
	{
		_transform.Rotate(0, 0,1.5f);
	}

	void initPosition()
	{
		if (id == 5) {
			CoinInit.resetPosition();
		}
	}
}
