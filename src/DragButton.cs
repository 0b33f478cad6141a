using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A restaurant 1 station (ingredient, pan, dish, drink or fryer button). Declarations only for
/// now; the station behaviour follows DragButton1's pattern.
/// </summary>
public class DragButton : MonoBehaviour {
	public enum Function {
		FoodOder,
		Potato,
		Coke,
		Machine,
		Burger,
		Hotdog,
		Meat,
		Sausage,
		Tomato,
		Lettuce,
		Cheese,
		Chetkup,
		Soda,
		PanMeat,
		PanSausage,
		Dish
	}
	public bool MeatCompletel;
	public bool BurritoComplete;
	public bool CheeseComplete;
	public static bool isBurnt;
	public static bool ItemsRecycleBin = false;
	public bool burn;
	public int PanSucsageID;
	public int PanMeatID;
	public Dictionary<string, int> StateCoke;
	public Function FoodID;
}
