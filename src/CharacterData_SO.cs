/*
 * Asset holding the player's saved stats: health, coins, stage, happiness level, volume settings
 * and three lists kept as "id,value" pairs joined by '^'.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Data", menuName = "Character Stats/Datas")]
public class CharacterData_SO : ScriptableObject
{
    [Header("Player")]
    public int health;
    public int coinAdd;
    public long coin;
    public int stage;
    public float Hight;
    public Vector3 refPos;
    #region 角色等级

    [Header("Level")]
    public int currentHappinessLevel;
    public int maxHappinessLevel;
    public int baseHappiness;
    public int currentHappiness;

    public float levelBuff;
    /// <summary>
    /// Level 1 gives 1; at level 3 with levelBuff 0.1 it gives 1 + 2 × 0.1 = 1.2.
    /// </summary>
    public float LevelMultiplier { get { return 1 + (currentHappinessLevel - 1) * levelBuff; } }

    public void UpdateHappiness(int point)
    {
        currentHappiness += point;

        // At most one level is gained per call, and points past the threshold are dropped when
        // LevelUp resets currentHappiness.
        if (currentHappiness >= baseHappiness)
        {
            LevelUp();
        }
    }

    private void LevelUp()
    {
        currentHappinessLevel = Mathf.Clamp(currentHappinessLevel + 1, 0, maxHappinessLevel);

        // The threshold grows by half and is truncated, so 100 becomes 150 and then 225; it keeps
        // growing even once the level is clamped at maxHappinessLevel.
        baseHappiness += (int)(baseHappiness * 0.5f);

        currentHappiness = 0;
    }
    #endregion

    [Header("Audio")]
    public float musicValue;
    public float musicEffValue;
    /// <summary>
    /// 记录玩家的性格，由问卷获得，初始化为空
    /// </summary>
    public string personalityList = "1,N^2,N^3,N^4,N^5,N^6,N^7,N^8,N^9,N^10,N^11,N^12,N^13,N^14,N^15,N^16,N^17,N^18,N^19,N^20,N^21,N^22,N^23,N^24,N^25,N^26,N^27,N^28,N";
    /// <summary>
    /// 记录玩家的物品及持有数量
    /// </summary>
    public string propertyList = "1,0^2,0^3,0^4,0^5,0^6,0^7,0^8,0^9,0^10,0^11,0^12,0^13,0^14,0^15,0^16,0^17,0^18,0^19,0";

    public string skinPropertyList = "1,C^2,N^3,N^4,N^5,N^6,N^7,N^8,N^9,N^10,N";
}
