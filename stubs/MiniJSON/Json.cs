// Stand-in for MiniJSON's Json class (global namespace, as MiniJsonSerializer calls it): JSON text to
// and from plain objects - objects as Dictionary<string, object>, arrays as List<object>, whole
// numbers as long, others as double, strings, bools and null. System.Text.Json does the reading and
// writing.
using System.Collections.Generic;
using System.Text.Json;

public static class Json
{
    /// <summary>
    /// The value the JSON text holds, or null when the text is not JSON.
    /// </summary>
    public static object Deserialize(string json)
    {
        if (json == null)
        {
            return null;
        }
        try
        {
            using (var document = JsonDocument.Parse(json))
            {
                return ToObject(document.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public static string Serialize(object obj)
    {
        return JsonSerializer.Serialize(obj);
    }

    private static object ToObject(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                var dictionary = new Dictionary<string, object>();
                foreach (var property in element.EnumerateObject())
                {
                    dictionary[property.Name] = ToObject(property.Value);
                }
                return dictionary;
            case JsonValueKind.Array:
                var list = new List<object>();
                foreach (var item in element.EnumerateArray())
                {
                    list.Add(ToObject(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long whole;
                return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
