/*
 * Lines up the six named coins ahead of the player: coin 0 picks one of three x lanes at random,
 * and the rest share it, each 50 units further along z.
 */
using UnityEngine;



public class CoinInit : MonoBehaviour
{
	
	public static int[] CoinPosition = new int[3]{25,1,-23};
 	public static int pos = 0;
    private static GameObject _player;
	private static GameObject[] _coinList = new GameObject[6];

	void Awake(){
		_player	= GameObject.Find("Player");
		for (int i = 0; i < _coinList.Length; i++)
		{
			_coinList[i] = GameObject.Find("coin" + (i + 1));
		}
	}

	public static Vector3 getCoinPosition(int id)
	{
		if(id == 0)
		{
			pos = Random.Range(0, 6);
			// Random.Range(0, 6) yields 0 to 5, so each lane gets two values.
			if(pos<2){pos = 0;}else if(pos>=2 && pos < 4){pos=1;}else{pos = 2;}
		}
		return new Vector3(CoinPosition[pos], 5, _player.transform.position.z + 1000 + id * 50);
	}

	public static void resetPosition(){
		foreach(GameObject coin in _coinList){
			coin.transform.position = getCoinPosition(System.Array.IndexOf(_coinList, coin));
		}
	}
}
