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
}
