/*
 * Links the player's data asset with the property components the player holds.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterStats : MonoBehaviour
{
    [Header("PUBLIC")]
    public CharacterData_SO characterData;
    [Header("PROPERTY")]
    public List<PropertyStats> propertyList;
}
