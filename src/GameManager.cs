/*
 * Persistent singleton holding the player's runtime state. It converts the caret-and-comma strings
 * stored in the player's CharacterData_SO into dictionaries keyed by id and writes them back. It
 * also turns questionnaire answers into a four-letter personality code and loads skin data once in
 * Awake. RigisterPlayer must run before any of the serialize or deserialize methods, since they
 * all read playerStats. Pressing F calls the player's SellOut.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

public class GameManager : Singleton<GameManager>
{
    #region 玩家数据
    [Header("Besic Setting")]
    public int Scence;
    public CharacterStats playerStats;
    #endregion

    public string test = "1,N^2,N^3,N^4,N^5,N^6,N^7,N^8,N^9,N^10,N^11,N^12,N^13,N^14,N^15,N^16,N^17,N^18,N^19,N^20,N^21,N^22,N^23,N^24,N^25,N^26,N^27,N^28,N^";
    //MBTI性格类型测试结果
    public Dictionary<string, string> testDic = new Dictionary<string, string>();

    /// <summary>
    /// 玩家的性格列表
    /// </summary>
    public Dictionary<int,string> PersonalityList = new Dictionary<int, string>();
    /// <summary>
    /// 用于显示幸福值内容选项
    /// </summary>
    public int HappinesContentI = -1;
    /// <summary>
    /// 检查是否出现锁是否点击
    /// </summary>
    public int redTag = -1;

    /// <summary>
    /// 玩家的属性列表
    /// </summary>
    public Dictionary<int,int> PropertyList = new Dictionary<int, int>();

    [Header("Plot Setting")]
    /// <summary>
    /// 用于显示剧情对话面板
    /// </summary>
    public bool backPlot = false;

    [Header("TS Setting")]
    /// <summary>
    /// 用于显示性格测试内容文字
    /// </summary>
    public string[] tsText;
    [Header("Questions Setting")]
    /// <summary>
    /// 存储包含选择题结果的字符串
    /// </summary>
    public string[] questions;
    /// <summary>
    /// 心理学测试数据
    /// </summary>
    public PsychologicalTestData psychologicalTestData;

    /// <summary>
    /// Static, so one value is shared by every instance and across scenes.
    /// </summary>
    public static float gameSpeed = 1;

    public Dictionary<int,SkinPropertyData> skinPropertyDataList = new Dictionary<int, SkinPropertyData>();
    public Dictionary<int,string> skinPropertyList = new Dictionary<int, string>();

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
        // Replaces the empty dictionary from the field initializer with whatever
        // JsonParse.ParseSkinPropertyJson returns.
        InitSkinPro();
    }

    //检验
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            PlayerContorller.Instance.SellOut();
        }
    }

    /// <summary>
    /// 注册角色（第一次使用游戏会调用）
    /// </summary>
    /// <param name="player"></param>
    public void RigisterPlayer(CharacterStats player)
    {
        Debug.Log("玩家已注册进入游戏");
        playerStats = player;

        // Loading comes before StartGameLoadLevel, which receives the same playerStats.
        SaveManager.Instance.LoadPlayerData();
        SceneController.Instance.StartGameLoadLevel(playerStats);
    }

    /// <summary>
    /// 心理学测试
    /// </summary>
    /// <param name="data"></param>
    public string PersonalityTest(string data)
    {
        //初始化结果列表
        Dictionary<int,string> resList = new Dictionary<int, string>();
        //获取一下玩家的回答结果列表
        foreach (var item in data.Split('^'))
        {
            // Input is "id,answer" items joined by '^'; a duplicate id throws from Dictionary.Add,
            // and an item without a comma throws IndexOutOfRangeException.
            var pair = item.Split(',');
            int id = int.Parse(pair[0]);
            string answer = pair[1];
            resList.Add(id, answer);
        }
        StringBuilder mbti = new StringBuilder();

        //如果A的数量大于B,则判定是E,否则I
        int eCount = 0;
        int iCount = 0;
            // Each axis reads seven answers, from ids 1–7, 8–14, 15–21 and 22–28, and a missing id
            // throws KeyNotFoundException. Any answer other than "A" counts for the second letter.
            // Seven answers cannot tie, so four "A" out of seven gives E.
            for (int i = 1; i < 8; i++)
            {
                Debug.Log(i+"EI:"+resList[i]);
                if (resList[i] == "A")
                {
                    eCount++;
                }
                else
                {
                    iCount++;
                }
            }
            if (eCount > iCount)
            {
                mbti.Append("E");
            }
            else
            {
                mbti.Append("I");
            }

        //如果A的数量大于B,则判定是N,否则S
        var nCount=0;
        var sCount=0;
        for (int i = 8; i < 15; i++)
        {
            if (resList[i] == "A")
            {
                nCount++;
            }
            else
            {
                sCount++;
            }
        }
        if (nCount > sCount)
        {
            mbti.Append("N");
        }
        else
        {
            mbti.Append("S");
        }

        //如果A的数量大于B,则判定是F,否则T
        var fCount = 0;
        var tCount = 0;
        for (int i = 15; i < 22; i++)
        {
            if (resList[i] == "A")
            {
                fCount++;
            }
            else
            {
                tCount++;
            }
        }
        if (fCount > tCount)
        {
            mbti.Append("F");
        }
        else
        {
            mbti.Append("T");
        }

        //如果A的数量大于B,则判定是J,否则P
        var jCount = 0;
        var pCount = 0;
        for (int i = 22; i < 29; i++)
        {
            if (resList[i] == "A")
            {
                jCount++;
            }
            else
            {
                pCount++;
            }
        }
        if (jCount > pCount)
        {
            mbti.Append("J");
        }
        else
        {
            mbti.Append("P");
        }
        
        Debug.Log("mbti:"+mbti.ToString());
        
        // Letters are appended in the order E/I, N/S, F/T, J/P, so the result is four characters
        // such as "INFP".
        return mbti.ToString();
    }

    /// <summary>
    /// Parses the stored personalityList into PersonalityList, overwriting ids already present; ids
    /// not in the string stay as they were. An empty string throws FormatException from int.Parse.
    /// </summary>
    public void DeserializePersonalityList()
    {
        foreach (var pairs in playerStats.characterData.personalityList.Split('^'))
        {
            var pair = pairs.Split(',');
            int id = int.Parse(pair[0]);

            if (PersonalityList.ContainsKey(id))
            {
                PersonalityList[id] = pair[1];
            }
            else
            {
                PersonalityList.Add(id, pair[1]);
            }
        }
    }

    public void SerializePersonalityList()
    {
        StringBuilder sb = new StringBuilder();
        foreach (int key in PersonalityList.Keys)
        {
            // Items come out in the dictionary's enumeration order, each followed by '^'.
            sb.Append($"{key}," + PersonalityList[key] + "^");
        }

        if (sb.Length > 0)
        {
            // Drops the final '^' to match the stored layout, so {1:"N",2:"A"} becomes "1,N^2,A";
            // an empty dictionary stores an empty string.
            sb.Remove(sb.Length - 1, 1);
        }
        playerStats.characterData.personalityList = sb.ToString();
    }

    /// <summary>
    /// Parses the same way as DeserializePersonalityList, but the value must be an integer count,
    /// so "3,2" sets PropertyList[3] to 2.
    /// </summary>
    public void DeserializePropertyList()
    {
        foreach (var pairs in playerStats.characterData.propertyList.Split('^'))
        {
            var pair = pairs.Split(',');
            int id = int.Parse(pair[0]);
            int baseValue = int.Parse(pair[1]);

            if (PropertyList.ContainsKey(id))
            {
                PropertyList[id] = baseValue;
            }
            else
            {
                PropertyList.Add(id, baseValue);
            }
        }
    }

    /// <summary>
    /// Writes PropertyList back in the same "id,value^..." layout, without a trailing caret.
    /// </summary>
    public void SerializePropertyList()
    {
        StringBuilder sb = new StringBuilder();
        foreach (int key in PropertyList.Keys)
        {
            sb.Append($"{key}," + PropertyList[key] + "^");
        }

        if (sb.Length > 0)
        {
            sb.Remove(sb.Length - 1, 1);
        }
        playerStats.characterData.propertyList = sb.ToString();
    }

    public void InitSkinPro()
    {
        skinPropertyDataList = JsonParse.ParseSkinPropertyJson();
    }
    /// <summary>
    /// Fills skinPropertyList from the stored string; like the other lists, it updates existing ids
    /// and never removes any.
    /// </summary>
    public void DeserializeSkinPropertyList()
    {
        foreach (var pairs in playerStats.characterData.skinPropertyList.Split('^'))
        {
            var pair = pairs.Split(',');
            int id = int.Parse(pair[0]);
            string state = pair[1];

            if (skinPropertyList.ContainsKey(id))
            {
                skinPropertyList[id] = state;
            }
            else
            {
                skinPropertyList.Add(id, state);
            }

        }
    }

    /// <summary>
    /// Mirrors SerializePersonalityList for skinPropertyList.
    /// </summary>
    public void SerializeSkinPropertyList()
    {
        StringBuilder sb = new StringBuilder();
        foreach (int key in skinPropertyList.Keys)
        {
            sb.Append($"{key}," + skinPropertyList[key] + "^");
        }

        if (sb.Length > 0)
        {
            sb.Remove(sb.Length - 1, 1);
        }
        playerStats.characterData.skinPropertyList = sb.ToString();
    }







}
