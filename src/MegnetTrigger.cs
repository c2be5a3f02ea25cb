/*
 * When the player touches it, resets timers and ItemId, records the item, enables the magnet
 * powerup, and removes itself.
 */
using UnityEngine;

public class MegnetTrigger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag==Constant.Player)
		{
			Player.powerupTime=0;
			Player.powerupTime_xitie=0;
			ItemManager.ItemId=0;
			Player.addItem(1);
			Player.powerup_magnet=true;
            Destroy(gameObject);
		}
	}
}
