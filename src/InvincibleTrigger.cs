/*
 * On contact with the player, clears the powerup timers and ItemId so a new item can spawn, then
 * enables invincibility.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.tag==Constant.Player)
		{
			Player.powerupTime=0;
			Player.powerupTime_jiasu=0;
			ItemManager.ItemId=0;
			Player.addItem(1);
			Player.powerup_invincible=true;
            Destroy(gameObject);
		}
	}
}
