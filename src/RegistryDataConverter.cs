using System.Globalization;
using System.Text;
using Microsoft.Win32;

/// <summary>
/// Turns registry data between the typed object the registry gives, the text that scan findings and
/// backup rows keep, and the raw bytes the registry stores.
/// </summary>
public static class RegistryDataConverter
{
    /// <summary>
    /// The text kept for a value: a string as it is, a multi-string's strings joined by '\n', a
    /// number in invariant decimals, binary data (and data of any other kind) as hex.
    /// </summary>
    public static string ToText(object value, RegistryValueKind kind) => kind switch
    {
        RegistryValueKind.String or RegistryValueKind.ExpandString => (string)value,
        RegistryValueKind.MultiString => string.Join('\n', (string[])value),
        RegistryValueKind.DWord => ((int)value).ToString(CultureInfo.InvariantCulture),
        RegistryValueKind.QWord => ((long)value).ToString(CultureInfo.InvariantCulture),
        _ => Convert.ToHexString((byte[])value)
    };

    /// <summary>
    /// The typed object of a text that ToText gave: string, string[], int, long or byte[].
    /// </summary>
    public static object GetObject(string registryData, RegistryValueKind kind) => kind switch
    {
        RegistryValueKind.String or RegistryValueKind.ExpandString => registryData,
        RegistryValueKind.MultiString => registryData.Length == 0 ? Array.Empty<string>() : registryData.Split('\n'),
        RegistryValueKind.DWord => int.Parse(registryData, CultureInfo.InvariantCulture),
        RegistryValueKind.QWord => long.Parse(registryData, CultureInfo.InvariantCulture),
        _ => Convert.FromHexString(registryData)
    };

    /// <summary>
    /// The typed object of the raw bytes that DataToByteArray gave.
    /// </summary>
    public static object GetObject(byte[] registryData, RegistryValueKind kind) => kind switch
    {
        RegistryValueKind.String or RegistryValueKind.ExpandString => Encoding.Unicode.GetString(registryData).TrimEnd('\0'),
        RegistryValueKind.MultiString => Encoding.Unicode.GetString(registryData).Split('\0', StringSplitOptions.RemoveEmptyEntries),
        RegistryValueKind.DWord => BitConverter.ToInt32(registryData),
        RegistryValueKind.QWord => BitConverter.ToInt64(registryData),
        _ => registryData
    };

    /// <summary>
    /// The raw bytes the registry stores for a kept text: UTF-16 strings each ending in a null
    /// character (a multi-string ends in one more), numbers little-endian, binary data as it is.
    /// </summary>
    public static byte[] DataToByteArray(string registryData, RegistryValueKind kind) => GetObject(registryData, kind) switch
    {
        string text => Encoding.Unicode.GetBytes(text + '\0'),
        string[] texts => Encoding.Unicode.GetBytes(string.Concat(texts.Select(text => text + '\0')) + '\0'),
        int number => BitConverter.GetBytes(number),
        long number => BitConverter.GetBytes(number),
        var bytes => (byte[])bytes
    };
}
