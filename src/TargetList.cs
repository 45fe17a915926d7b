/*
 * Keeps a target list's child TargetEntity components in child order, along with the currently
 * active subset, and advances through them with PushNewTarget.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetList : MonoBehaviour
{
    public List<TargetEntity> targetsAll = new List<TargetEntity>();
    public List<TargetEntity> targetsActivation = new List<TargetEntity>();
    public int listCount = 0;

    private void Awake()
    {

        for (int i = 0; i < transform.childCount; i++)
        {
            targetsAll.Add(transform.GetChild(i).GetComponent<TargetEntity>());
        }
    }

    public void PushNewTarget(int count)
    {
        for (int i = 0; i < targetsActivation.Count; i++)
        {
            targetsActivation[i].ExitThis();
        }

        // Activates indexes listCount to count − 1 and marks the last one End, so listCount 2 with
        // count 3 activates only targetsAll[2].
        for (int i = listCount; i < count; i++)
        {
            targetsAll[i].ActivationThis();
            if (i == count - 1)
            {
                Debug.Log("iiii" + i);
                targetsAll[i].targetEntityEnum = TargetEntityEnum.End;
            }
        }
        listCount = count;
    }
}
