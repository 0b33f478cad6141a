using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Restaurant 2 upgrade popup, the twin of SetInfoProduct. Fields only for now; DragProductUpgrade1
/// fills them when an item is tapped.
/// </summary>
public class SetInfoProduct1 : MonoBehaviour {

	public Product_Type1 _typeName;
	public int setNew;
	public int _price;
	public int _priceGem;
	public Text nameItem;
	public int idProductItem;
}
