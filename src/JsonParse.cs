/*
 * Loads four JSON tables from Resources/Json through JSONObject and turns each one into a
 * dictionary. Every method reads the asset's top-level list, copies the named fields of each entry
 * into a data object, and adds that object under its id, or under its type for personalities.
 */
using System.Collections.Generic;
using UnityEngine;

public class JsonParse
{
    //解析性格json
    public static Dictionary<string, string[]> ParsePersonalitJson()
    {
        // Each personality type maps to a two-element array: index 0 holds Characteristics and
        // index 1 holds occupation.
        Dictionary<string, string[]> PersonalitattribDic = new Dictionary<string, string[]>();

        // Resources.Load returns null when no asset exists at this path, and the next line then
        // throws on ta.text.
        TextAsset ta = Resources.Load<TextAsset>("Json/Personalit");
        JSONObject j = new JSONObject(ta.text);

        foreach (JSONObject o in j.list)
        {

            string type = o["type"].str;
            string text1 = o["Characteristics"].str;
            string text2 = o["occupation"].str;
            string[] characteristics = new string[] { text1, text2 };

            // Dictionary.Add throws ArgumentException on a repeated key, so every type in this
            // file must be unique. The same rule holds for ids in the other three tables.
            PersonalitattribDic.Add(type, characteristics);
        }
        return PersonalitattribDic;
    }    

    //解析商业json
    public static Dictionary<int, PropertyData> ParsePropertyJson()
    {
        Dictionary<int, PropertyData> attribDic = new Dictionary<int, PropertyData>();

        TextAsset ta = Resources.Load<TextAsset>("Json/Property");
        JSONObject j = new JSONObject(ta.text);

        foreach (JSONObject o in j.list)
        {
            // The id and MaxPurchaseQuantity come from the number field n and are cast to int,
            // which truncates toward zero: 3.0 gives 3 and 2.7 gives 2.
            int id = (int)o["id"].n;
            string name =o["name"].str;
            float coinAdd = o["coinAdd"].f;
            float happinesAdd = o["happinesAdd"].f;
            // risk is kept as a float and later used as a fraction of 1 when a purchase rolls for
            // a loss.
            float risk = o["risk"].f;
            float Price = o["Price"].f;
            float PriceIncrease = o["PriceIncrease"].f;
            int MaxPurchaseQuantity =(int) o["MaxPurchaseQuantity"].n;
            PropertyData propertyData = new PropertyData()
            {
                id=id,
                name =name,
                coinAdd=coinAdd,
                happinesAdd=happinesAdd,
                risk=risk,
                Price=Price,
               PriceIncrease=PriceIncrease,
                MaxPurchaseQuantity=MaxPurchaseQuantity,
            };
            attribDic.Add(id, propertyData);
        }
        return attribDic;
    }
   

    //解析幸福测试难度json
    public static Dictionary<int, PsychologicalTestData> ParsePsychologicalTestJson()
    {
        Dictionary<int, PsychologicalTestData> attribDic = new Dictionary<int, PsychologicalTestData>();

        TextAsset ta = Resources.Load<TextAsset>("Json/PsychologicalTest");
        JSONObject j = new JSONObject(ta.text);

        foreach (JSONObject o in j.list)
        {
            int id = (int)o["id"].n;
            string question = o["question"].str;
            string answerA = o["answerA"].str;
            string answerB = o["answerB"].str;
            PsychologicalTestData psychologicalTestData = new PsychologicalTestData()
            {
                id = id,
                question= question,
                answerA = answerA,
                answerB = answerB,
            };
            attribDic.Add(id, psychologicalTestData);
        }
        return attribDic;
    }
    //解析解锁皮肤json
    public static Dictionary<int, SkinPropertyData> ParseSkinPropertyJson()
    {
        Dictionary<int, SkinPropertyData> attribDic = new Dictionary<int, SkinPropertyData>();

        TextAsset ta = Resources.Load<TextAsset>("Json/SkinProperty");
        JSONObject j = new JSONObject(ta.text);

        foreach (JSONObject o in j.list)
        {
            int id = (int)o["id"].n;
            string Name = o["Name"].str;
            // price is truncated to an int, unlike the float Price in the property table.
            int price =(int) o["price"].n;           
            // skinIDList stays as the raw string from the file, and nothing here splits it.
            string skinIDList = o["skinIDList"].str;
            SkinPropertyData skinPropertyData = new SkinPropertyData()
            {
                id = id,
                Name = Name,
                price = price,
                skinIDList= skinIDList,
            };
            attribDic.Add(id, skinPropertyData);
        }
        return attribDic;
    }
}
