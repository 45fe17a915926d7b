/*
 * Asset template of a property's settings; every field, including name and description, is an int.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Data", menuName = "Property Stats/Datas")]
public class PropertyData_SO : ScriptableObject
{
    [Header("Property")]
    public int id;
    public int name;
    public int type;
    public int description;
    public int buyPrice;
    public int sellPrice;
    public int createValueSpeed;
    public int priceValueChangeSpeed;
    public int Happiness;
}
