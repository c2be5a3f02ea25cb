/*
 * Shows the child cars named Car1 to CarN lined up along the local z axis, and lets horizontal
 * swipes step through them while the game is in car selection. selectedIndex is static and
 * 1-based, and StartUI reads and resets it directly. nextCar and prevCar change the index, clamp
 * it, and turn off the Animation of the car being left. tweenCar then moves every car so the
 * selected one sits at posVec. Car_Manager on each car turns its idle animation back on once the
 * car rests at posVec.
 */
using UnityEngine;

public class CarShower : MonoBehaviour {
	/// <summary>
	/// Set in Awake so other scripts can call tweenCar without a reference.
	/// </summary>
	public static CarShower instance = null;
	/// <summary>
	/// 1-based to match the "Car" + index child names, so it starts on Car1.
	/// </summary>
	public static int selectedIndex = 1;
	private Vector2 oldLocal = new Vector2();
	private bool touched = false;
	private GameObject _selectObject;
	/// <summary>
	/// Set from the child count in initCars; it stays 0 when there are no children.
	/// </summary>
	private int MAX_CARS;
	/// <summary>
	/// Local showcase spot; Car_Manager compares each car's local position against it to detect
	/// arrival.
	/// </summary>
	public static Vector3 posVec = new Vector3(-6.483214f,-17.84324f,-2.265468f);
	private float ROTATION_SPEED = 1.5f;
	
	private void Awake()
	{
		instance = this;
		initCars();
	}

	public void initCars()
	{
		int childs = transform.childCount;
		if (childs < 1) {
			return;
		}
		MAX_CARS = childs;
	}
	
	void Update()
	{
		// Swipes are ignored outside the selection state.
		if (Player.gameState != Constant.State_Select) {
			return;
		}
		// The touch start is recorded, and later movement is measured from it.
		if (Input.touchCount >= 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				oldLocal.x = Input.GetTouch(0).position.x;
				oldLocal.y = Input.GetTouch(0).position.y;
				touched = true;
			} else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
				touched = false;
			}
		}
		if (touched) {
			// A drag of more than 100 pixels counts as one swipe, and clearing touched stops that
			// drag from moving a second car. Dragging right shows the previous car.
			if (Input.GetTouch(0).position.x - oldLocal.x > 100) {
				oldLocal.x = Input.GetTouch(0).position.x;
				touched = false;
				prevCar();
				SelectCarUI.instance.changeSelect();
			} else if (oldLocal.x - Input.GetTouch(0).position.x > 100) {
				oldLocal.x = Input.GetTouch(0).position.x;
				touched = false;
				nextCar();
				SelectCarUI.instance.changeSelect();
			}
		}
	}
	public void nextCar()
	{
		// With 3 cars at index 3, the index goes to 4, is clamped back to 3, and the method
		// returns before anything changes.
		selectedIndex += 1;//if select is last then don't do
		if (selectedIndex > MAX_CARS) {
			selectedIndex = MAX_CARS;
			return;
		}
		// The car being left is at index - 1; turning off its Animation lets Car_Manager restart
		// it only when that car next rests at posVec.
		transform.FindChild("Car" + (selectedIndex - 1)).GetComponent<Animation>().enabled = false;
		tweenCar();
		Debug.Log("nextCar");
	}
	
	public void prevCar()
	{
		selectedIndex -= 1;//if select is first then don't do
		if (selectedIndex < 1) {
			selectedIndex = 1;
			return;
		}
		transform.FindChild("Car" + (selectedIndex + 1)).GetComponent<Animation>().enabled = false;
		tweenCar();
		Debug.Log("prevCar");
	}
	public void tweenCar()
	{
		Debug.Log("selectedIndex :" + selectedIndex);
		int childs = transform.childCount;
		GameObject car = null;
		if (selectedIndex > childs) {
			selectedIndex = childs;
		}
		if (selectedIndex < 1) {
			selectedIndex = 1;
		}
		// Children are found by name, so they must be numbered Car1 to CarN to match the child
		// count.
		for (int i = 1; i < childs + 1; i++)
		{	
			car = transform.FindChild("Car" + i).gameObject;
			if (car == null) {
				continue;
			}
			if (i == selectedIndex) {
				// iTween moves the car in local space over 1.5 seconds.
				iTween.MoveTo(car, iTween.Hash("islocal",true,"z",posVec.z,"y",posVec.y,"x",posVec.x,"time",1.5f));
			} else if (i < selectedIndex) {
				// Earlier cars sit 50 units further along +z per step. With index 3, Car1 goes to
				// z = -2.265468 + 100 ≈ 97.73.
				iTween.MoveTo(car, iTween.Hash("islocal",true,"z",posVec.z + (selectedIndex - i) * 50,"y",posVec.y,"x",posVec.x,"time",1.5f));
			} else if (i > selectedIndex) {
				// Later cars sit 50 units per step along -z.
				iTween.MoveTo(car, iTween.Hash("islocal",true,"z",posVec.z - (i - selectedIndex) * 50,"y",posVec.y,"x",posVec.x,"time",1.5f));
			}
		}
	}	
	
}
