/*
 * Spawns one pickup at a time 1500 units ahead of the object named Player once Player.powerupTime
 * exceeds 20 in Normal state. ItemId marks an item as present, and each trigger resets it to 0
 * when picked up. Start removes scene objects named jiasu, xitie and yinshen.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
	[HideInInspector]
	public static int ItemId=0;
	
	public GameObject Jiasu;
	public GameObject Xitie;
	public GameObject Yinshen;
	public static GameObject itemObject;
	
	public int ItemNum=5;
	// Use this for initialization
	void Start () {
		Destroy( GameObject.Find("jiasu"));
		Destroy( GameObject.Find("xitie"));
		Destroy( GameObject.Find("yinshen"));
	
	}
	
	/// <summary>
	/// Moves the current item, if any, to (0, 5, 200).
	/// </summary>
	public static void init(){
		if(itemObject!=null){
			itemObject.transform.position=new Vector3(0, 5, 200);
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if(Player.gameState==Constant.State_Normal&&ItemId==0 && Player.powerupTime>20)
		{
			int ra;
			// The int Range excludes 6, so ra is 1 to 5: Yinshen and Xitie each have 2 chances in
			// 5, Jiasu 1.
			ra=Random.Range(1,6);
			Debug.Log(ra);
			if(ra==1 ||ra==2)
			{
				itemObject = (GameObject)Instantiate(Yinshen
				                     ,new Vector3(0
				             , 0, GameObject.Find("Player").transform.position.z+1500)
				             		,Quaternion.identity);
				// A nonzero ItemId blocks further spawns until a trigger sets it back to 0.
				ItemId=2;
			}
			else if(ra==3 ||ra==4)
			{
				itemObject = (GameObject)Instantiate(Xitie
				                     ,new Vector3(0
				             , 0, GameObject.Find("Player").transform.position.z+1500)
				             		,Quaternion.identity);
				ItemId=3;
			}else{
				itemObject = (GameObject)Instantiate(Jiasu
				                     ,new Vector3(0
				             , 0, GameObject.Find("Player").transform.position.z+1500)
				             		,Quaternion.identity);
				ItemId=1;
			}
		}
			
		
	}
}
