using UnityEngine;
using System.Xml;

public class AssetsManager : MonoBehaviour {

	private static string xmlPath = "/StreamingAssets";
	private static string xmlName = "/Config.xml";
	private static int MAX_TOP_NUM = 5;

	public static CarModel[] carData;
	public static bool isLoad = false;
	public static XmlDocument xml;

	/// <summary>
	/// Despite the name, this returns true when the car is unlocked; a null entry counts as locked.
	/// </summary>
	public static bool carIsLock(int index){
		CarModel car = AssetsManager.carData[index];

		if(car == null)
			return false;
		else
			return car.unLock;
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
