using System.Text.Encodings.Web;
using System.Text.Json;

public static class JsonSettings
{
    private static readonly JsonSerializerOptions writeOptions = new JsonSerializerOptions
    {
        WriteIndented = true,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    /// <summary>
    /// Reading matches property names regardless of case.
    /// </summary>
    private static readonly JsonSerializerOptions readOptions = new JsonSerializerOptions
    {
        PropertyNameCaseInsensitive = true
    };
}
