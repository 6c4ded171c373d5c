using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// JSON 序列化选项
/// </summary>
public static class JsonSettings
{
    /// <summary>
    /// Relaxed escaping writes non-ASCII text literally instead of as escape sequences.
    /// </summary>
    private static readonly JsonSerializerOptions writeOptions = new JsonSerializerOptions() { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    private static readonly JsonSerializerOptions readOptions = new JsonSerializerOptions() { PropertyNameCaseInsensitive = true };

    /// <summary>
    /// Fills the public static properties of the given classes from the file: one object per class,
    /// named after it, with a member per property. Classes and members the file leaves out keep
    /// their values. False, with nothing changed, when the file is missing or cannot be read.
    /// </summary>
    public static bool TryLoad(string path, Type[] types)
    {
        List<(PropertyInfo Property, object Value)> values = [];
        try
        {
            var file = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(path), readOptions) ?? [];
            foreach (Type type in types)
                foreach (var members in file.Where(pair => pair.Key.Equals(type.Name, StringComparison.OrdinalIgnoreCase)).Select(pair => pair.Value ?? []))
                    foreach (PropertyInfo property in Properties(type))
                        foreach (var member in members.Where(pair => pair.Key.Equals(property.Name, StringComparison.OrdinalIgnoreCase)))
                            values.Add((property, member.Value.Deserialize(property.PropertyType, readOptions)));
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException or JsonException or NotSupportedException)
        {
            return false;
        }

        foreach (var (property, value) in values)
            property.SetValue(null, value);
        return true;
    }

    public static string Serialize(Type[] types)
    {
        return JsonSerializer.Serialize(types.ToDictionary(type => type.Name, type => Properties(type).ToDictionary(property => property.Name, property => property.GetValue(null))), writeOptions);
    }

    public static void Save(string path, Type[] types)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, Serialize(types));
    }

    /// <summary>
    /// The values a file holds: public static properties that anyone may read and set.
    /// </summary>
    private static IEnumerable<PropertyInfo> Properties(Type type)
    {
        return type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(property => property.CanRead && property.GetSetMethod() != null);
    }
}
