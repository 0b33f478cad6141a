/*
 * Holds one order's ID, food IDs and coin object. Each enable clears checkCus, and instance refers
 * to the last awakened copy.
 */
using UnityEngine;

public class ListOrder : MonoBehaviour
{
    public static ListOrder instance = null;
    public GameObject Coins;
    
    public int OrderID;
    public int[] idFood;
    public bool checkCus = false;

    private void Awake()
    {
        instance = this;
    }
    private void OnEnable()
    {
        checkCus = false;
    }
}
