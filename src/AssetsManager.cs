using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class AssetsManager : MonoBehaviour {

	private static string xmlPath = "/StreamingAssets";
	private static string xmlName = "/Config.xml";
	private static int MAX_TOP_NUM = 5;

	public static CarModel[] carData;
	public static bool isLoad = false;
	public static XmlDocument xml;

	/// <summary>
	/// A null entry counts as locked.
	/// </summary>
	public static bool carIsUnlocked(int index){
		CarModel car = AssetsManager.carData[index];

		if(car == null)
			return false;
		else
			return car.unLock;
	}

	/// <summary>
	/// Loads Config.xml once into carData, indexed from 1 like CarShower.selectedIndex, and applies
	/// the unlocks saved in PlayerPrefs.
	/// </summary>
	public static void getLocalConfig(){
		if(isLoad)
			return;
		xml = new XmlDocument();
		xml.Load(Application.dataPath + xmlPath + xmlName);
		XmlNodeList cars = xml.SelectNodes("/config/car");
		carData = new CarModel[cars.Count + 1];
		for(int i = 1; i <= cars.Count; ++i){
			XmlElement node = (XmlElement)cars[i - 1];
			CarModel car = new CarModel();
			car.carName = node.GetAttribute("name");
			car.life = node.GetAttribute("life");
			car.aSpeed = node.GetAttribute("aSpeed");
			car.maxSpeed = node.GetAttribute("maxSpeed");
			car.control = node.GetAttribute("control");
			car.price = node.GetAttribute("price");
			car.unLock = node.GetAttribute("unlock") == "true" || PlayerPrefs.GetInt("unlock" + i) == 1;
			carData[i] = car;
		}
		isLoad = true;
	}

	/// <summary>
	/// Returns the MAX_TOP_NUM best scores kept in PlayerPrefs, highest first and zero-filled. A
	/// score above 0 enters them first and is saved as the last score.
	/// </summary>
	public static List<int> checkTop(int score){
		List<int> top = new List<int>();
		for(int i = 0; i < MAX_TOP_NUM; ++i){
			top.Add(PlayerPrefs.GetInt("top" + i));
		}
		if(score > 0){
			top.Add(score);
			top.Sort();
			top.Reverse();
			top.RemoveAt(MAX_TOP_NUM);
			for(int i = 0; i < MAX_TOP_NUM; ++i){
				PlayerPrefs.SetInt("top" + i, top[i]);
			}
			PlayerPrefs.SetInt("lastScore", score);
		}
		return top;
	}

	/// <summary>
	/// Unlocks the car on show, keeps that in PlayerPrefs and refreshes the select screen.
	/// </summary>
	public static void unlockCar(){
		carData[CarShower.selectedIndex].unLock = true;
		PlayerPrefs.SetInt("unlock" + CarShower.selectedIndex, 1);
		SelectCarUI.instance.changeSelect();
	}
}

/// <summary>
/// Stats and price are kept as strings and parsed when they are shown or spent.
/// </summary>
public class CarModel{
	public bool unLock = false;
	public string carName = string.Empty;
	public string life = string.Empty;
	public string aSpeed = string.Empty;
	public string maxSpeed = string.Empty;
	public string control = string.Empty;
	public string price = string.Empty;
}
