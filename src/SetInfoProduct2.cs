using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Restaurant 3 upgrade popup, the twin of SetInfoProduct. Fields only for now; DragProductUpgrade2
/// fills them when an item is tapped.
/// </summary>
public class SetInfoProduct2 : MonoBehaviour {

	public Product_Type2 _typeName;
	public int setNew;
	public int _price;
	public int _priceGem;
	public Text nameItem;
	public int idProductItem;
}
