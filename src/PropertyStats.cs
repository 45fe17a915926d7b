/*
 * Pairs a property's template and current data with its purchase time.
 */
using UnityEngine;

public class PropertyStats : MonoBehaviour
{
    [Header("PUBLIC")]
    public PropertyData_SO templateData;
    public PropertyData_SO propertyData;
    [Header("Attribute")]
    public string buyTime;
}
