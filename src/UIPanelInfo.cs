/*
 * Pairs a panel type name with a path; after deserialization the name is parsed into panelType,
 * and Enum.Parse throws on a non-member name.
 */
using UnityEngine;
using System;

/// <summary>
/// 存储面板路径信息（数据结构）
/// </summary>

[System.Serializable]
public class UIPanelInfo : ISerializationCallbackReceiver
{
    [NonSerialized]
    public UIPanelType panelType;
    public string panelTypeString;
    public string path;
    /// <summary>
    /// 反序列化
    /// </summary>
    public void OnAfterDeserialize()
    {
        panelType = (UIPanelType)Enum.Parse(typeof(UIPanelType), panelTypeString);
    }

    public void OnBeforeSerialize()
    {

    }
}
