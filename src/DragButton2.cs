using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A restaurant 3 station; the same kinds as DragButton1 (restaurant 2). Declarations only for
/// now; TimeCooking2 reads and sets its cooking flags.
/// </summary>
public class DragButton2 : MonoBehaviour {
	public enum Function {
		FoodOder,
		Potato,
		Coke,
		MachineNacho,
		Burrito,
		Taco,
		Cheese,
		Meat,
		Soda,
		Guacaole,
		Chilli,
		Yorgurt,
		Salad,
		Nacho,
		PanMeat,
		PanBurrito,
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
