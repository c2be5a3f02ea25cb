/*
 * Builds a looping road from four prefab types, eight pieces each, laid end to end. Each piece is
 * placed so that its start marker meets the previous piece's end marker. getPos records, for each
 * prefab, the offset from its start marker to its root, and endPos tracks the end marker of the
 * newest piece. When a SmoothMove piece falls far behind, updateRoad moves the oldest piece in
 * roadArr to the end and rotates the list, so the 32 pieces are reused rather than recreated.
 * reset rebuilds the whole road.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour {
	public GameObject car;
	
	public GameObject Road1;
	public GameObject Road2;
	public GameObject Road3;
	public GameObject Road4;
	
	private static int RoadNum = 4;
	private static int ROAD_SINGLE_NUM = 8;
	
	public static GameObject road;
	
	public int mileAge;
	private float r_x;
	private float r_y;
	
	
	private Vector3 startPos;
	private Vector3 endPos;
	
	public List<GameObject> roadArr = new List<GameObject>();
	private static Vector3 _position;
	private static Vector3 Pos_1;
	private static Vector3 Pos_2;
	private static Vector3 Pos_3;
	private static Vector3 Pos_4;
	
	
	void Start() {
		getPos();
		// Any scene object named Road is removed before the generated road replaces it.
		if (GameObject.Find("Road")) {
			Destroy(GameObject.Find("Road"));
		}
		InitRoad();
	}
	
	private void InitRoad() {
		generateRoad();
	}
	
	public void reset() {
		generateRoad();
	}
	
	/// <summary>
	/// 破坏之前的道路
	/// </summary>
	private void clearRoad() {
		foreach (GameObject item in roadArr) {
			Destroy(item);
		}
	}
	
	private void generateRoad() {
		clearRoad();
		if (roadArr != null) {
			roadArr.Clear();
		} else {
			roadArr = new List<GameObject>();
		}
		for (int i = 0; i < RoadNum; i ++) {
			switch(i) {
			case 0:
				r_x = 0;
				r_y = 0;
				break;
			case 1:
				r_x = 0;
				r_y = 0;
				break;
			case 2:
				r_x = 0;
				r_y = 0;
				break;
			case 3:
				r_x = 0;
				r_y = 0;
				break;
			}
			
			for (int j = 0; j < ROAD_SINGLE_NUM; j ++) {
				// The first piece sits at the origin. Every later piece goes at endPos plus its
				// type's start offset, and getRoadByID then moves endPos to the new piece's end
				// marker.
				if ( i == 0 && j == 0) {
					_position = Vector3.zero;
				} else {
					if (i==  0) {
						_position = endPos + Pos_1;
					}
					if (i == 1) {
						_position = endPos + Pos_2;
					}
					if (i == 2) {
						_position = endPos + Pos_3;
					}
					if (i == 3) {
						_position = endPos + Pos_4;
					}
				}
				
				Quaternion _rotation = Quaternion.Euler(r_x, r_y, 0);
				
				GameObject _road = getRoadByID(i + 1, _position, _rotation);
				// SmoothMove hands type and index back to updateRoad.
				_road.GetComponent<SmoothMove>().type = i + 1;
				_road.GetComponent<SmoothMove>().index = j;
				roadArr.Add(_road);
			}
		}
	}
	
	/// <summary>
	/// 按编号生成道路
	/// </summary>
	/// <returns>The road by I.</returns>
	/// <param name="id">Identifier.</param>
	/// <param name="position">Position.</param>
	/// <param name="rotation">Rotation.</param>
	private GameObject getRoadByID(int id, Vector3 position, Quaternion rotation) {
		if (id == 1) {
			road = (GameObject)Instantiate(Road1, position, rotation);
		} else if(id == 2) {
			road = (GameObject)Instantiate(Road2, position, rotation);
		} else if(id == 3) {
			road = (GameObject)Instantiate(Road3, position, rotation);
		} else if(id == 4) {
			road = (GameObject)Instantiate(Road4, position, rotation);
		}
		
		endPos = road.transform.FindChild("end").transform.position;
		
		return road;
	}
	
	//把最前面的道路移到末尾
	public void updateRoad (int id, int index) {
		// Always recycles the oldest piece, roadArr[0], and uses id only to pick which start
		// offset is added to endPos.
		GameObject _road = roadArr[0];
		switch(id) {
		case 1:
			_road.transform.position = endPos + Pos_1;
			break;
		case 2:
			_road.transform.position = endPos + Pos_2;
			break;
		case 3:
			_road.transform.position = endPos + Pos_3;
			break;
		case 4:
			_road.transform.position = endPos + Pos_4;
			break;
		}
		// The recycled piece becomes the newest, so its end marker is where the next piece goes.
		endPos = _road.transform.FindChild("end").transform.position;
		
		roadArr.RemoveAt(0);
		roadArr.Add(_road);
	}
	
	/// <summary>
	/// 看看是什么样的道路的下一个图
	/// </summary>
	/// <returns>The next road index.</returns>
	/// <param name="id">Identifier.</param>
	/// <param name="index">Index.</param>
	private int[] getNextRoadIndex(int id, int index) {
		int[] _return;
		if (index == 0) {
			if (id == 1)
				_return = new int[]{RoadNum - 1, ROAD_SINGLE_NUM - 1};
			else
				_return = new int[]{id - 2, ROAD_SINGLE_NUM - 1};
		} else {
			_return = new int[]{id - 1, index - 1};
		}
		return _return;
	}
	
	private void getPos() {
		Vector3 _start1 = Road1.transform.FindChild("start").transform.position;
		Vector3 _start2 = Road2.transform.FindChild("start").transform.position;
		Vector3 _start3 = Road3.transform.FindChild("start").transform.position;
		Vector3 _start4 = Road4.transform.FindChild("start").transform.position;
		// Root minus start marker: adding this to a target point puts the prefab's start marker on
		// that point.
		Pos_1 = Road1.transform.position - _start1;
		Pos_2 = Road2.transform.position - _start2;
		Pos_3 = Road3.transform.position - _start3;
		Pos_4 = Road4.transform.position - _start4;
	}
}
