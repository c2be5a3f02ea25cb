/*
 * Drives the player each frame while isControlAble is true and Player.gameState is Normal. It
 * moves the transform forward along z by a step scaled by Player.ratio and the time factor, and
 * raises or lowers that ratio from input. Off Android, the arrow keys handle speed and steering
 * through turnLeft and turnRight. On Android, a held touch speeds the car up and turn() reads
 * accelerometer tilt, which R_L turns into yaw and sideways movement. Lateral position is clamped
 * to -32..32, and hitting an edge trims the ratio. The transform, tilt and target yaw are static
 * fields shared by these methods.
 */
using UnityEngine;
using System.Collections;

public class Controller : MonoBehaviour {

	/// <summary>
	/// While false, Update does no movement. Update sets it back to true once 2 seconds have passed
	/// since Player.colliderTime in Normal state.
	/// </summary>
	public static bool isControlAble=true;

	private static float roto_Max = 45f;

	public bool isAcceleration;
	public bool isPc;
	
	/// <summary>
	/// Written by turn() and read by R_L, which compares its sign with the sign of the x position.
	/// </summary>
	public static float _gravity;
	private static  float roto ;
	private static Transform _transform;
	
	void Awake ()
	{
		_transform = transform;
	}

	// Use this for initialization
	void Start () {
		// True on every platform except Android, so the editor and desktop builds use arrow keys
		// and Android uses touch and tilt.
		isPc=(Application.platform!=RuntimePlatform.Android);
	}
	
	// Update is called once per frame
	void Update () {
		if(isControlAble && Player.gameState==Constant.State_Normal)
		{
			
			SoundsManager.instance.Run_Sound();
			// The base step is 150 * 0.03 = 4.5 units per frame, scaled by ratio and
			// getTimeFactor(). At ratio 3 that gives 13.5.
			float newZ = _transform.position.z + Constant.PLAYER_SPEED * 0.03f * Player.getRatio() * Player.getTimeFactor();
	        _transform.position = new Vector3(_transform.position.x, _transform.position.y, newZ );
	
			if(isPc)
			{
				if(Input.GetKey(KeyCode.UpArrow)) //加速按键  
				{
					SoundsManager.instance.AccSounds();
					Player.isAcc=true;
					// Speed ratio grows by 0.005*aSpeed per frame, capped at 3; with aSpeed 1,
					// going from 1 to 3 takes 400 frames.
					Player.ratio+=0.005f*Player.aSpeed;
					if(Player.ratio>3.0f)
						Player.ratio=3.0f;
				}
				else
				{
					SoundsManager.instance.AccSounds_STOP();
					Player.isAcc=false;
					// Without the key, the ratio decays by 0.015*aSpeed per frame only while above
					// 1.015, so it settles near 1 rather than being set to 1.
					if(Player.ratio>1.015f)
						Player.ratio-=0.015f*Player.aSpeed;
				}
				if(Input.GetKey(KeyCode.LeftArrow))
				{
					turnLeft(0.4f);
				}
				else if(Input.GetKey(KeyCode.RightArrow))
				{
					turnRight(0.4f);
				}
				else
				{
					_transform.rotation = new Quaternion(0 , 0 , 0 , 0.5f);
				}
			}
			
						
			if(!isPc)
			{
				turn();
				// With no touch, an active invincible powerup pins the ratio at 3 and keeps the
				// acceleration sound, though isAcc stays false; otherwise the ratio decays and
				// snaps to 1.
				if(Input.touchCount==0)
				{
					if(!Player.powerup_invincible)
					{
						SoundsManager.instance.AccSounds_STOP();
						Player.isAcc=false;
						if(Player.ratio>1.015f)
							Player.ratio-=0.015f*Player.aSpeed;
						else
							Player.ratio=1;
					}
					if(Player.powerup_invincible)
					{
						SoundsManager.instance.AccSounds();
						Player.isAcc=false;
						Player.ratio=3;
					}
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Moved||Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					SoundsManager.instance.AccSounds();
					Player.isAcc=true;
					Player.ratio+=0.005f*Player.aSpeed;
					if(Player.ratio>3.0f)
						Player.ratio=3.0f;
				}
			}
		}
		else if(Time.time>Player.colliderTime+2 && Player.gameState==Constant.State_Normal)
		{
			isControlAble=true;
		}
		else
		{
			SoundsManager.instance.Run_Sound_STOP();
		}
	}

	private void turnRight(float dis)
	{
		if(Player.isSleep)
			return;
		
		// The step is capped at 0.3, so the 0.4 passed from Update becomes 0.3 and the car shifts
		// 1.5 local units per frame.
		if(dis>0.3f)
			dis=0.3f;
				
		_transform.Rotate(0,dis-_transform.rotation.y, 0);
		_transform.Translate(new Vector3(dis*5, 0, 0) );
		// Past the right edge the car is put back at x=32, eased toward facing forward, and slowed
		// by 0.015 as a side penalty.
		if(_transform.position.x>32)
		{
			_transform.position=new Vector3(32,_transform.position.y,_transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.identity, Time.deltaTime*5);
			if(Player.ratio>1.015f)
				Player.ratio-=0.015f ;
		}
	}
	
	private void turnLeft(float dis)
	{
		if(Player.isSleep)
			return;
		
		if(dis>0.3f)
			dis=0.3f;
		
		_transform.Rotate(0,-dis-_transform.rotation.y, 0);
		_transform.Translate(new Vector3(-dis*5, 0, 0) );
		// Mirror of the right edge: the car is clamped to x=-32 with the same straightening and
		// slowdown.
		if(_transform.position.x<-32)
		{
			_transform.position=new Vector3(-32,_transform.position.y,_transform.position.z);
			_transform.rotation = Quaternion.Lerp(_transform.rotation,Quaternion.identity, Time.deltaTime*5);
			if(Player.ratio>1.015f)
				Player.ratio-=0.015f  ;
		}
	}  	



	private void turn(){
		if(Player.isSleep)
			return;
	
		StartCoroutine("Wait", 0.1f);
		
		// Tilt is truncated to two decimals and clamped to ±0.5; for example 0.237 becomes 23 and
		// then 0.23, giving roto 10.35 and a target yaw of 20.7 degrees.
		_gravity = -Input.acceleration.y;
		_gravity = (int)(_gravity * 100);
		_gravity /= 100;
		
		
		if(_gravity>0.5f)
			_gravity=0.5f;
		if(_gravity<-0.5f)
			_gravity=-0.5f;
		roto = _gravity*roto_Max;
		// Inside the road R_L steers by tilt; outside it the car only straightens, and the clamps
		// below pull it back.
		if(_transform.position.x>=-32 && _transform.position.x<=32)
		{
			R_L();
		}else
			_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.identity,Time.deltaTime*5);
		
		
		if(_transform.position.x<-32)
		{
			_transform.position=new Vector3(-32,_transform.position.y,_transform.position.z);
			_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.identity,Time.deltaTime*5);
			if(Player.ratio>1.015f)
				Player.ratio-=0.015f ;
		}
		else if(_transform.position.x>32)
		{
			_transform.position=new Vector3(32,_transform.position.y,_transform.position.z);
			_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.identity,Time.deltaTime*5);
			if(Player.ratio>1.015f)
				Player.ratio-=0.015f ;
		}
	}
	
	public static IEnumerator Wait(float time)
	{
			yield return new WaitForSeconds(time);
	}
	
	/// <summary>
	/// Turns tilt into rotation toward Euler yaw roto*2 and sideways movement along the car's right
	/// vector, scaled by roto.
	/// </summary>
	private void R_L()
	{
		// On an edge, only tilt pointing back inward steers, e.g. x=32 with _gravity -0.2 gives a
		// negative product; outward tilt just straightens.
		if(_transform.position.x==-32 || _transform.position.x==32)
		{
			if(_transform.position.x*_gravity<0)
			{
				_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto*2,0),Time.deltaTime*5);
				_transform.position+=_transform.right*roto*Time.deltaTime*4;
			}
			else if(_transform.position.x*_gravity>=0)
			{
				_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.identity,Time.deltaTime*3);
			}
		}else if(_transform.position.x>-32 || _transform.position.x<32)
		{
			// rotation.y is the quaternion component, not degrees; within ±0.1 the car counts as
			// roughly forward and steers at full rate.
			if(_transform.rotation.y>=-0.1f && _transform.rotation.y<=0.1f)
			{
				_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto*2,0),Time.deltaTime*5);
				_transform.position+=_transform.right*roto*Time.deltaTime*4;
			}else if(_transform.rotation.y>0.1f)
			{
				// Turned right while tilt is zero or points left, the car eases back to forward
				// and drifts at rate 0.5 instead of 4.
				if(_gravity<=0)
				{
					_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.identity,Time.deltaTime*3);
					_transform.position+=_transform.right*roto*Time.deltaTime*0.5f;
				}else if(_gravity>0){
					
					_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto*2,0),Time.deltaTime*5);
					_transform.position+=_transform.right*roto*Time.deltaTime*4;
				}
				
			}
			else if(_transform.rotation.y<-0.1f)
			{
				// Turned left while tilt is zero or points right, the car eases back to forward
				// and drifts slowly.
				if(_gravity>=0)
				{
					_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.identity,Time.deltaTime*3);
					_transform.position+=_transform.right*roto*Time.deltaTime*0.5f;
				}
				else if(_gravity<0){
					_transform.rotation=Quaternion.Lerp(_transform.rotation,Quaternion.Euler(0,roto*2,0),Time.deltaTime*5);
					_transform.position+=_transform.right*roto*Time.deltaTime*4;
				}
		    }
		}
	}
}
