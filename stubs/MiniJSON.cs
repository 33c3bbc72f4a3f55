// Replacement for the MiniJSON script (not the original): JsonDecode hands the parsing on to
// System.Text.Json and returns what MiniJSON's callers cast: Hashtable, ArrayList, double, string,
// bool or null (also for text that is not JSON).
using System.Collections;
using System.Text.Json;

public static class MiniJSON
{
    public static object JsonDecode(string json)
    {
        try
        {
            using (JsonDocument document = JsonDocument.Parse(json))
                return Convert(document.RootElement);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static object Convert(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var table = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Convert(p.Value);
                return table;
            case JsonValueKind.Array:
                var list = new ArrayList();
                foreach (JsonElement item in e.EnumerateArray()) list.Add(Convert(item));
                return list;
            case JsonValueKind.Number: return e.GetDouble();
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }
}
