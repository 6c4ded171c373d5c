/*
 * Keeps two shared serializer settings: writing emits indented JSON with relaxed escaping, and
 * reading matches property names regardless of case.
 */
using System.Text.Encodings.Web;
using System.Text.Json;

public static class JsonOptions
{
    private static readonly JsonSerializerOptions _writeOptions = new JsonSerializerOptions
    {
        WriteIndented = true,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    private static readonly JsonSerializerOptions _readOptions = new JsonSerializerOptions
    {
        PropertyNameCaseInsensitive = true
    };
}
