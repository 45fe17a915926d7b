/*
 * Shows a piece of clothing on this object's SkinnedMeshRenderer by pointing it at another
 * object's MeshFilter mesh and MeshRenderer materials, and records that object as current.
 * ResetClothes goes back to the default object, or empties the renderer when there is none.
 */
using UnityEngine;

public class SkinPart : MonoBehaviour
{
    public GameObject currentClothes;//当前身上穿着的装备
    public GameObject defaultClothes;//默认装备

    public void SetClothes(GameObject newSKin)//SkinPart层面的设置新装备
    {
        currentClothes = newSKin;
        // The given object needs both a MeshFilter and a MeshRenderer, or these lookups throw a
        // null reference.
        Mesh mesh = currentClothes.GetComponent<MeshFilter>().sharedMesh;
        Material[] materials = currentClothes.GetComponent<MeshRenderer>().sharedMaterials;
        GetComponent<SkinnedMeshRenderer>().sharedMesh = mesh;
        GetComponent<SkinnedMeshRenderer>().sharedMaterials = materials;
    }
    public void ResetClothes()//重置SkinPart中的装备
    {
        currentClothes = null;
        if (defaultClothes != null)
        {
            SetClothes(defaultClothes);
        }
        else
        {
            GetComponent<SkinnedMeshRenderer>().sharedMesh = null;
            GetComponent<SkinnedMeshRenderer>().sharedMaterials = new Material[0];
        }
    }
}
