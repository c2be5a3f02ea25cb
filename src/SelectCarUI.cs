/*
 * Drives the car select screen. Awake stores the static instance and the starting widths of the
 * four stat bars. changeSelect then reads carData at CarShower.selectedIndex to stretch those
 * bars, show coins and price, and toggle the buy, play, name and lock objects. The click handlers
 * act only in the select state, and buying spends saved coins before AssetsManager.unlockCar marks
 * the car owned.
 */
using UnityEngine;

public class SelectCarUI : MonoBehaviour {
	public UISlicedSprite ACC_label, SPD_label, LIFE_label, CTRL_label;
	public UILabel CoinNum_label, Price_label; 
	public GameObject _OWN, Buy_Button, Play_Button;
	public GameObject[] locks, names;
	public GameObject Lock;

	public static SelectCarUI instance;

	private float acc_x, spd_x, life_x, ctrl_x;

	void Awake(){
		instance = this;
		
		// Base x scales are read once, so each changeSelect sets a width from the original value
		// rather than adding to the last one.
		acc_x = ACC_label.gameObject.transform.localScale.x;
		spd_x = SPD_label.gameObject.transform.localScale.x;
		life_x = LIFE_label.gameObject.transform.localScale.x;
		ctrl_x = CTRL_label.gameObject.transform.localScale.x;
		Debug.Log ("1111111111111");

	}


	public void UpdateShow(){
		Debug.Log ("22222222222");
		CarShower.selectedIndex = 1;
		CarShower.instance.tweenCar();
		changeSelect();
	}

	void onNextClick(){
		if(Player.gameState != Constant.State_Select) return;
		CarShower.instance.nextCar();
		changeSelect();
	}
	void onPrevClick(){
		if(Player.gameState != Constant.State_Select) return;
		CarShower.instance.prevCar();
		changeSelect();
	}
	void onBuyClick(){
		if(Player.gameState != Constant.State_Select) return;
		if(checkCoins()){
			AssetsManager.unlockCar();
		}else{
			Debug.Log("BuyCar_falt");
		}
	}

	private bool checkCoins(){
		// carData is indexed directly by selectedIndex, so an index outside the array throws here
		// rather than returning false.
		CarModel carInfo = AssetsManager.carData[CarShower.selectedIndex];

		if(carInfo == null)
			return false;
		
		int nCoins = PlayerPrefs.GetInt("coins");
		// int.Parse throws on a non-numeric price. For example, 500 coins and a price of 300 leave
		// 200 saved and return true.
		if(nCoins >= int.Parse(carInfo.price)){
			nCoins -= int.Parse(carInfo.price);
			PlayerPrefs.SetInt("coins", nCoins);
			return true;
		}else{
			Debug.Log("   MEI    QIAN   ");
			return false;
		}		
	}

	public void changeSelect(){
		if(AssetsManager.carData == null)
			return;
		
		CarModel carInfo = AssetsManager.carData[CarShower.selectedIndex];

		if(carInfo == null)
			return;
		
		// Each bar's width below is its base plus 45 per stat point, so a base of 100 and an
		// aSpeed of 3 give 235; the height is fixed at 25.
		Debug.Log("carData="+carInfo.ToString());
		//Acc
		ACC_label.gameObject.transform.localScale = new Vector3(acc_x+int.Parse(carInfo.aSpeed)*45, 25f, 1f);
		//Speed
		SPD_label.gameObject.transform.localScale = new Vector3(spd_x+int.Parse(carInfo.maxSpeed)*45, 25f, 1f);
		//Life
		LIFE_label.gameObject.transform.localScale = new Vector3(life_x+int.Parse(carInfo.life)*45, 25f, 1f);
		//Ctrl
		CTRL_label.gameObject.transform.localScale = new Vector3(ctrl_x+int.Parse(carInfo.control)*45, 25f, 1f);

		//Own Coin
		CoinNum_label.text = PlayerPrefs.GetInt("coins")+"";
		//Price
		Price_label.text = AssetsManager.carIsUnlocked(CarShower.selectedIndex)?"":""+carInfo.price;
		//have this car
		_OWN.active = AssetsManager.carIsUnlocked(CarShower.selectedIndex);
		//Update
		for(int i=1; i <= 3; ++i){
			// Only cars 1 to 3 are handled, with names and locks indexed from 0, so those arrays
			// need at least three entries.
			if(i == CarShower.selectedIndex){
				Play_Button.SetActiveRecursively(AssetsManager.carIsUnlocked(i));
				Buy_Button.SetActiveRecursively(!AssetsManager.carIsUnlocked(i));
				names[i-1].SetActiveRecursively(true);
				locks[i-1].SetActiveRecursively(!AssetsManager.carIsUnlocked(i));
				Lock.SetActiveRecursively(!AssetsManager.carIsUnlocked(i));
			}else{
				names[i-1].SetActiveRecursively(false);
				locks[i-1].SetActiveRecursively(false);
			}
		}
		
	}
}
