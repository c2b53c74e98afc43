using UnityEngine;

/// <summary>
/// Asset with an item's information and creativity costs and its money profit.
/// </summary>
[CreateAssetMenu]
public class Item : ScriptableObject
{
    public float infoCost;
    public int creativityCost;
    public float moneyProfit;
}
