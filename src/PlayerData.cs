using UnityEngine;
/// <summary>
/// 保存哪些数据？
/// 基础数据
/// 游戏进度
/// 道具收集进度?
/// 进度名
/// 人生精彩度 人生幸福度
/// 
/// </summary>


public class PlayerData
{
    /// <summary>
    /// Properties only; no behaviour.
    /// </summary>
    public int hp { get; set; }
    public int energy { get; set; }
    public int gameProgress { get; set; }
    public int hight { get; set; }
    public int property { get; set; }
    public int inventory { get; set; }
}
