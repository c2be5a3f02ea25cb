/*
 * GUI texture that glides from its inset toward a point near the left edge, grows 0.5 pixels a
 * frame, fades in then out, and destroys itself on arrival.
 */
using UnityEngine;

public class GoldSprite : MonoBehaviour {
	
	Vector2 vA;
	Vector2 vB;
	Color _color;
	int alphaNum=1;
	int goldScale=30;
	// Use this for initialization
	void Start () {
		vB = new Vector2(-Screen.width/2+Random.Range(-10,10),Screen.height/4+60) ;
		
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x,
			Random.Range(30,50),
			20,20);
		
		_color = guiTexture.color;
		_color.a=0;
	}
	
	// Update is called once per frame
	void Update () {
		vA = new Vector2(guiTexture.pixelInset.x,guiTexture.pixelInset.y);
		
		// Lerping by deltaTime*2 covers a fraction of the remaining gap each frame, so the motion
		// slows as it nears vB.
		Vector2 nextPos=   Vector2.Lerp(vA,vB, Time.deltaTime*2);
		float x= guiTexture.pixelInset.width + 0.5f;
		float y= guiTexture.pixelInset.height + 0.5f;
		guiTexture.pixelInset = new Rect(nextPos.x,
			nextPos.y,
			x,y);
		
		// Alpha rises 0.03 per frame from 0; after about 34 frames it reaches 1 and then falls for
		// the rest of the flight.
		if(_color.a>=1)
			alphaNum=-1;
		_color.a+=0.03f*alphaNum;
		guiTexture.color=_color;
		
		float dis=Vector2.Distance(vA,vB);
		if(dis<5)
			Destroy(gameObject);
	}
}
