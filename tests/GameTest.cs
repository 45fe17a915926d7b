using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does: a fresh scene, no save, GameFacade and a frame.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        new GameObject("GameFacade").AddComponent<GameFacade>();
        Engine.Step();
    }

    protected static CharacterData_SO Data { get { return PlayerContorller.Instance.playerData.characterData; } }

    /// <summary>The first active object whose name, or path ending, is name.</summary>
    protected static GameObject Find(string name)
    {
        var found = Matches(name);
        Assert.NotEmpty(found);
        return found[0];
    }

    static List<GameObject> Matches(string name)
    {
        var found = new List<GameObject>();
        foreach (var root in Engine.Roots) Collect(root.transform, root.name, name, found);
        return found;
    }

    static void Collect(Transform t, string path, string name, List<GameObject> found)
    {
        if (!t.gameObject.activeInHierarchy) return;
        if (t.name == name || path.EndsWith("/" + name)) found.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), path + "/" + t.GetChild(i).name, name, found);
    }

    protected static bool IsActive(string name) { return Matches(name).Count > 0; }

    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    protected static string TextOf(string name) { return Get<UnityEngine.UI.Text>(name).text; }

    protected static void Click(string name)
    {
        Engine.Click(Find(name));
        Engine.Step();
    }

    /// <summary>New Game on the title screen, then a second for the targets to grow.</summary>
    protected static void NewGame()
    {
        Click("newGameButton");
        Engine.Run(1);
    }

    /// <summary>The physics' part of a stretch: the player's topPoint put at the object plus the offset.</summary>
    protected static void Land(GameObject target, float dy = 0)
    {
        Transform player = PlayerContorller.Instance.transform;
        player.position = target.transform.position + new Vector3(0, dy, 0) - player.Find("topPoint").localPosition;
        Engine.Run(0.1f);
    }

    protected static void Land(string name, float dy = 0) { Land(Find(name), dy); }
}
