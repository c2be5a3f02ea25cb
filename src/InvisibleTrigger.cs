/*
 * On player contact, resets timers and ItemId, enables invisibility, and gives the selected car's
 * "car" child an additive particle shader.
 */
using UnityEngine;

public class InvisibleTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.tag==Constant.Player)
		{
			Player.powerupTime=0;
			Player.powerupTime_yinshen=0;
			ItemManager.ItemId=0;
			Player.addItem(1);
			Player.powerup_invisible=true;
			Player.getSelectedCar().transform.FindChild("car").gameObject.renderer.material.shader = Shader.Find("Particles/Additive");
            Destroy(gameObject);
		}
	}
}
