/*
 * Spins four assigned objects each frame, the L pair one way and the R pair the other. It also
 * restarts this car's "CarIdle" animation from the beginning once CarShower's tween has placed the
 * car at posVec with its Animation disabled.
 */
using UnityEngine;

public class Car_Manager : MonoBehaviour {

	public GameObject _car;
	public GameObject _L1,_L2,_R1,_R2;
	private Transform P_L1,P_L2,P_R1,P_R2;
	
	void Start () {
		P_L1 = _L1.transform;
		P_L2 = _L2.transform;
		P_R1 = _R1.transform;
		P_R2 = _R2.transform;
	}
	
	// Update is called once per frame
	void Update () {
		P_L1.Rotate(P_L1.rotation.x - 20,0,0);
		P_L2.Rotate(P_L2.rotation.x - 20,0,0);
		P_R1.Rotate(P_R1.rotation.x + 20,0,0);
		P_R2.Rotate(P_R2.rotation.x + 20,0,0);
		
		// The disabled check makes the restart happen once per arrival, not every frame.
		if (transform.localPosition == CarShower.posVec && transform.GetComponent<Animation>().enabled == false) {
			transform.GetComponent<Animation>().enabled = true;
			transform.animation["CarIdle"].time = 0;
			transform.animation["CarIdle"].speed = 1;
		}
	}
}
