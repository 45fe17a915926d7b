/*
 * Data record for a skin set: name, price, and comma-separated part ids read by Rigister.
 */
using UnityEngine;
/// <summary>
/// 魅力属性皮肤名序列化类
/// </summary>
public class SkinPropertyData
{
    public int id { get; set; }
    public string Name { get; set; }
    public int price { get; set; }
    public string skinIDList { get; set; }
}
