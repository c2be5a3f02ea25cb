using UnityEngine;

public class AccFrame:MonoBehaviour
{
/// <summary>
/// The sheet is split into totalFrams equal columns; with 4 frames each offset step is 0.25.
/// </summary>
private int nowFrame = 0;//range 0~3
private float time;
private float fps=60;//调整动画总体速度
public int totalFrams=4;//how many picture
// Use this for initialization
void Start ()
{
 
}

// Update is called once per frame
void Update ()
{
 // The boost effect is hidden during invincibility, even while the car is accelerating.
 if(Player.getAccState() && !Player.powerup_invincible) {
	gameObject.renderer.enabled = true;
	 time+=Time.deltaTime;
	 // At 60 fps a frame advances roughly every 0.0167 seconds. time is reset to zero rather than
	 // reduced, so any overshoot is dropped and the animation never catches up after a slow frame.
	 if(time>=1/fps)
	 {
	  this.gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(1.0f/totalFrams*nowFrame,0.0f));
	  nowFrame++;
	  time=0;
	  if(nowFrame>=totalFrams)
	  {
	   nowFrame=0;
	  }
	 }
 }else{
	gameObject.renderer.enabled = false;
 }
 }
 
 
}
