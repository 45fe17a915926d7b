/*
 * Data record for a buyable property: price, price increase, purchase cap, coin and happiness
 * bonuses, and risk.
 */
using UnityEngine;

public class PropertyData
{
    public int id { get; set; }
    public string name { get; set; }
    public float coinAdd { get; set; }
    public float happinesAdd { get; set; }
    public float risk { get; set; }
    public float Price { get; set; }
    public float PriceIncrease { get; set; }
    public int MaxPurchaseQuantity { get; set; }
}
