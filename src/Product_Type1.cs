/// <summary>
/// Upgrade kinds of restaurant 2 (DragProductUpgrade1, SetInfoProduct1).
/// </summary>
public enum Product_Type1 {
	Pan_Burrito,
	Pan_Taco,
	Dish_Burrito,
	Dish_Taco,
	Burrito,
	Taco,
	Meat,
	Cheese,
	Guacaole,
	Chilli,
	Coke,
	Soda,
	Yorgurt,
	Salad,
	MachineNacho,
	Nacho
}
