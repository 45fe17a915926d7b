// Stand-in for the character pack's clothes switcher: its children are the clothes items, item 0 the default.
using UnityEngine;

public class Customizable : MonoBehaviour
{
    /// <summary>Shows item n alone.</summary>
    public void SetToCount(int n)
    {
        for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.SetActive(i == n);
    }

    /// <summary>Shows the default item alone.</summary>
    public void InitializedItems(bool value)
    {
        SetToCount(0);
    }
}
