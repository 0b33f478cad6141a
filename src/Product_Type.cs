/// <summary>
/// Upgrade kinds of restaurant 1 (DragProductUpgrade, SetInfoProduct).
/// </summary>
public enum Product_Type {
	Round_Pan,
	Square_Pan,
	Dish_Bugger,
	Dish_Hotdog,
	Burger,
	Hotdog,
	Meat,
	Sausage,
	Tomato,
	Chetkup,
	Coke,
	Soda,
	Chesse,
	Lettuce,
	Machine,
	Fried
}
