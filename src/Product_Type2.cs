/// <summary>
/// Upgrade kinds of restaurant 3 (DragProductUpgrade2, SetInfoProduct2).
/// </summary>
public enum Product_Type2 {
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
