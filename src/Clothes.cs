/*
 * Data-only component with a clothing type, a hide flag, a second type and a gender.
 */
using UnityEngine;
public class Clothes : MonoBehaviour
{
    public ClothesType type;
    public bool hide;
    public ClothesType hides;
    public CharacterGender characterGender;
}
