// Stand-in for the JSONObject parser, built on System.Text.Json: list, this[key], str, n and f.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    /// <summary>An array's items, or an object's values.</summary>
    public List<JSONObject> list = new List<JSONObject>();
    public string str;
    public float n;
    readonly Dictionary<string, JSONObject> fields = new Dictionary<string, JSONObject>();

    public JSONObject(string json)
    {
        using (var doc = JsonDocument.Parse(json)) Read(doc.RootElement);
    }

    JSONObject(JsonElement element) { Read(element); }

    public float f { get { return n; } }

    /// <summary>The field of that name, or null when absent.</summary>
    public JSONObject this[string key] { get { return fields.TryGetValue(key, out var value) ? value : null; } }

    void Read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Array:
                foreach (var item in element.EnumerateArray()) list.Add(new JSONObject(item));
                break;
            case JsonValueKind.Object:
                foreach (var property in element.EnumerateObject())
                {
                    var value = new JSONObject(property.Value);
                    fields[property.Name] = value;
                    list.Add(value);
                }
                break;
            case JsonValueKind.String:
                str = element.GetString();
                break;
            case JsonValueKind.Number:
                n = element.GetSingle();
                break;
        }
    }
}
