/*
 * Checks rules without the game scene: GameManager's id-to-value lists and their save strings,
 * CharacterData_SO's happiness levels, and UIPanelInfo read from JSON. This class does not derive
 * from GameTest, so the only test that builds objects resets the engine through NewManager.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Rules the jobs rest on that need no view.
/// </summary>
public class RulesTests
{
    /// <summary>
    /// Wires a CharacterStats holding data into a bare GameManager; no GameFacade is added and no
    /// frame is run.
    /// </summary>
    static GameManager NewManager(CharacterData_SO data)
    {
        Engine.Reset();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.playerStats = new GameObject("Player").AddComponent<CharacterStats>();
        manager.playerStats.characterData = data;
        return manager;
    }

    [Fact]
    public void ListStringsOverwriteKnownIdsAddNewOnesAndWriteBack()
    {
        var data = ScriptableObject.CreateInstance<CharacterData_SO>();
        GameManager manager = NewManager(data);
        manager.PersonalityList[1] = "N";
        manager.PropertyList[1] = 0;
        manager.skinPropertyList[1] = "C";
        // Save strings are id,value pairs joined by '^'. Deserializing overwrites known ids (id 1:
        // N becomes A, 0 becomes 3) and adds new ids (2, 4 and 3).
        data.personalityList = "1,A^2,B";
        data.propertyList = "1,3^4,2";
        data.skinPropertyList = "1,Y^3,C";

        manager.DeserializePersonalityList();
        manager.DeserializePropertyList();
        manager.DeserializeSkinPropertyList();
        Assert.Equal("A", manager.PersonalityList[1]);
        Assert.Equal("B", manager.PersonalityList[2]);
        Assert.Equal(3, manager.PropertyList[1]);
        Assert.Equal(2, manager.PropertyList[4]);
        Assert.Equal("C", manager.skinPropertyList[3]);

        manager.PersonalityList[2] = "A";
        manager.PropertyList[4] = 5;
        manager.skinPropertyList[1] = "C";
        // Serializing writes each list back in the same form; for example, setting id 2 to A gives
        // 1,A^2,A.
        manager.SerializePersonalityList();
        manager.SerializePropertyList();
        manager.SerializeSkinPropertyList();
        Assert.Equal("1,A^2,A", data.personalityList);
        Assert.Equal("1,3^4,5", data.propertyList);
        Assert.Equal("1,C^3,C", data.skinPropertyList);
    }

    [Fact]
    public void HappinessLevelsUpPastTheThresholdUpToTheCap()
    {
        var data = ScriptableObject.CreateInstance<CharacterData_SO>();
        data.currentHappinessLevel = 1;
        data.baseHappiness = 100;
        data.maxHappinessLevel = 2;

        // 99 against a threshold of 100 stays at level 1. The next point levels up to 2, resets
        // current to 0 and raises the base by half, from 100 to 150.
        data.UpdateHappiness(99);
        Assert.Equal(1, data.currentHappinessLevel);
        Assert.Equal(99, data.currentHappiness);

        data.UpdateHappiness(1);
        Assert.Equal(2, data.currentHappinessLevel);
        Assert.Equal(150, data.baseHappiness);
        Assert.Equal(0, data.currentHappiness);

        // At the cap of 2 the level stays, but the base still grows by half, from 150 to 225.
        data.UpdateHappiness(500);
        Assert.Equal(2, data.currentHappinessLevel);
        Assert.Equal(225, data.baseHappiness);
    }

    [Fact]
    public void PanelInfoReadsItsTypeFromTheNameAndRefusesAnUnknownOne()
    {
        // panelType is parsed from the panelTypeString name; a name with no UIPanelType member
        // throws an ArgumentException or a subtype of it.
        var info = JsonUtility.FromJson<UIPanelInfo>("{\"panelTypeString\": \"Die\", \"path\": \"UIPanel/DiePanel\"}");
        Assert.Equal(UIPanelType.Die, info.panelType);
        Assert.Equal("UIPanel/DiePanel", info.path);
        Assert.ThrowsAny<System.ArgumentException>(() => JsonUtility.FromJson<UIPanelInfo>("{\"panelTypeString\": \"Shop\"}"));
    }
}
