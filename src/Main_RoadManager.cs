/*
 * Scrolls three road pieces toward negative z by 5 units a frame. Each piece jumps back to road
 * 1's starting position once it is more than 370 behind road 3's starting z.
 */
using UnityEngine;

public class Main_RoadManager : MonoBehaviour {
	
	public GameObject M_Road_1;
	public GameObject M_Road_2;
	public GameObject M_Road_3;
	
	Vector3 Pos1;
	Vector3 Pos2;
	Vector3 Pos3;
	
	private int _speed=5;
	
	
	// Use this for initialization
	void Start () {
		get_Pos();
	
	}
	
	// Update is called once per frame
	void Update () {
		// For example, with Pos3.z 400 a piece at z 29 is recycled; the check runs before the
		// move, so a reset piece still advances 5 that frame.
		if(Pos3.z - M_Road_3.transform.position.z > 370){
			M_Road_3.transform.position=Pos1;
		}
		if(Pos3.z - M_Road_2.transform.position.z > 370){
			M_Road_2.transform.position=Pos1;
		}
		if(Pos3.z - M_Road_1.transform.position.z > 370){
			M_Road_1.transform.position=Pos1;
		}
		
		M_Road_1.transform.position = new Vector3 (M_Road_1.transform.position.x,M_Road_1.transform.position.y , M_Road_1.transform.position.z - _speed );
		
		M_Road_2.transform.position = new Vector3 (M_Road_2.transform.position.x,M_Road_2.transform.position.y , M_Road_2.transform.position.z - _speed );
		M_Road_3.transform.position = new Vector3 (M_Road_3.transform.position.x,M_Road_3.transform.position.y , M_Road_3.transform.position.z - _speed);
		
		
	}
	
	/// <summary>
	/// Start positions are recorded once in Start and act as fixed reference points.
	/// </summary>
	private void get_Pos(){
		Pos1=M_Road_1.transform.position;
		Pos2=M_Road_2.transform.position;
		Pos3=M_Road_3.transform.position;
	}
}
