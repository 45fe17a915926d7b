// The console host: it does Unity's part for the game. It creates GameFacade as the scene would, runs frames,
// and turns typed commands into taps, keys and landings.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Adds GameFacade on a new object, steps one frame so that due Start methods run, and prints
    /// the Canvas tree. After that, each non-blank line is echoed with '&gt; ', run, and followed
    /// by one 0.02 s frame. An exception from a command is printed after '!' and the loop goes on;
    /// 'quit' or the end of input stops it.
    /// </summary>
    public static void Main()
    {
        new GameObject("GameFacade").AddComponent<GameFacade>();
        Engine.Step();
        Show("Canvas");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") return;
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e.Message);
            }
            Engine.Step();
        }
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            // A click reaches only click handlers, so ButtonPress and other down/up handlers see
            // nothing; press, release and hold drive those.
            case "click": Engine.Click(Find(w[1])); break;
            case "press": Engine.PointerDown(Find(w[1])); break;
            case "release": Engine.PointerUp(Find(w[1])); break;
            case "hold":
                GameObject button = Find(w[1]);
                Engine.PointerDown(button);
                // The pointer stays down for round(N / 0.02) frames, so hold X 1 gives 50 frames
                // with the button pressed.
                Engine.Run(Number(w[2]));
                Engine.PointerUp(button);
                break;
            // The Slider's setter clamps, so slide S 5 on a slider ranging from 0 to 1 leaves it
            // at 1.
            case "slide": Find(w[1]).GetComponent<Slider>().value = Number(w[2]); break;
            // Key names ignore case; the key reads as pressed down during the Step that Main runs
            // right after.
            case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
            case "land":
                Transform player = PlayerContorller.Instance.transform;
                Vector3 offset = w.Length >= 5 ? new Vector3(Number(w[2]), Number(w[3]), Number(w[4])) : Vector3.zero;
                // Places the player so that its child topPoint lands on the target plus the
                // offset. For example, a target at (0,2,0), no offset and topPoint at local
                // (0,1,0) give a player position of (0,1,0). Subtracting the local position is
                // exact only while the player has no rotation or scale.
                player.position = Find(w[1]).transform.position + offset - player.Find("topPoint").localPosition;
                break;
            case "send": Find(w[1]).SendMessage(w[2]); break;
            case "wait": Engine.Run(Number(w[1])); break;
            case "show": Show(w.Length > 1 ? w[1] : "Canvas"); break;
            default: Console.WriteLine("! commands: click press release hold slide key land send wait show quit"); break;
        }
    }

    /// <summary>
    /// The invariant culture makes the decimal mark a dot on any locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The first active object whose name, or path ending, is NAME; NAME#k the k-th.</summary>
    static GameObject Find(string name)
    {
        int k = 1;
        int hash = name.IndexOf('#');
        // A '#' at index 0 stays part of the name; NAME#2 asks for the second match in depth-first
        // scene order.
        if (hash > 0)
        {
            k = int.Parse(name.Substring(hash + 1));
            name = name.Substring(0, hash);
        }
        var matches = new List<GameObject>();
        // Each path begins with the root's name, as in Canvas/Panel/Label, so NAME matches an
        // object's own name, its full path, or a whole trailing part of its path.
        foreach (var root in Engine.Roots) Collect(root.transform, root.name, name, matches);
        if (matches.Count < k) throw new ArgumentException("no active object " + name);
        return matches[k - 1];
    }

    static void Collect(Transform t, string path, string name, List<GameObject> matches)
    {
        // An inactive object hides its whole subtree from the search.
        if (!t.gameObject.activeInHierarchy) return;
        if (t.name == name || path == name || path.EndsWith("/" + name)) matches.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), path + "/" + t.GetChild(i).name, name, matches);
    }

    static void Show(string name)
    {
        GameObject root = Find(name);
        Print(root.transform, 0);
    }

    static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeInHierarchy) return;
        // Prints one line per active object, indented two spaces a level. The line shows the
        // object's text, its slider value as [value/max] to two decimals, and flags for a disabled
        // Button or a hidden Renderer.
        var parts = new List<string> { t.name };
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled && text.text != "") parts.Add("\"" + text.text + "\"");
        TextMesh textMesh = t.GetComponent<TextMesh>();
        if (textMesh != null && textMesh.text != "") parts.Add("\"" + textMesh.text + "\"");
        Slider slider = t.GetComponent<Slider>();
        if (slider != null) parts.Add("[" + slider.value.ToString("0.##", CultureInfo.InvariantCulture) + "/" + slider.maxValue.ToString("0.##", CultureInfo.InvariantCulture) + "]");
        Button button = t.GetComponent<Button>();
        if (button != null && !button.enabled) parts.Add("(disabled)");
        Renderer renderer = t.GetComponent<Renderer>();
        if (renderer != null && !renderer.enabled) parts.Add("(hidden)");
        Console.WriteLine(new string(' ', depth * 2) + string.Join(" ", parts));
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
    }
}
