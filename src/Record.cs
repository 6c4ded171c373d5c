using Microsoft.Win32;

/// <summary>
/// A registry key, or one value of it, in a hive seen through a registry view. The key path is
/// under the hive and may hold '*' where a cleaner rule matches any subkey name.
/// </summary>
public sealed class Record
{
    private readonly string key;

    private Record(RegistryHive hive, string key, RegistryView view, string? name = null, RegistryValueKind valueKind = default, object? value = null)
    {
        Hive = hive;
        this.key = key;
        View = view;
        Name = name;
        ValueKind = valueKind;
        Value = value;
    }

    public RegistryHive Hive { get; }

    public RegistryView View { get; }

    /// <summary>
    /// The value's name (empty for the key's default value); null for a key.
    /// </summary>
    public string? Name { get; }

    public RegistryValueKind ValueKind { get; }

    /// <summary>
    /// The value's data as the registry gives it: string, string[], int, long or byte[]. Null for a key.
    /// </summary>
    public object? Value { get; }

    public static Record CreateRegistryKey(RegistryHive hive, string key, RegistryView view) => new(hive, key, view);

    public static Record CreateRegistryValue(RegistryHive hive, string key, string name, RegistryValueKind kind, object value, RegistryView view) =>
        new(hive, key, view, name, kind, value);

    /// <summary>
    /// A key rebuilt from a backup row.
    /// </summary>
    public static Record Create(RegistryHive hive, string keyMatch, RegistryView registryView) => CreateRegistryKey(hive, keyMatch, registryView);

    /// <summary>
    /// A value rebuilt from a backup row, its data given as the raw bytes the registry stores.
    /// </summary>
    public static Record Create(RegistryHive hive, string keyMatch, string name, RegistryValueKind registryValueKind, byte[] registryData, RegistryView registryView) =>
        CreateRegistryValue(hive, keyMatch, name, registryValueKind, RegistryDataConverter.GetObject(registryData, registryValueKind), registryView);

    /// <summary>
    /// The key's path under its hive.
    /// </summary>
    public string GetKeyPath() => key;

    /// <summary>
    /// Whether the key, or the value in it, is there.
    /// </summary>
    public bool Exists()
    {
        using RegistryKey baseKey = RegistryKey.OpenBaseKey(Hive, View);
        using RegistryKey? registryKey = baseKey.OpenSubKey(key);
        return registryKey is not null && (Name is null || registryKey.GetValueNames().Contains(Name, StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Deletes the value, or the key with all its subkeys. What is already gone is left so.
    /// </summary>
    public void Delete()
    {
        using RegistryKey baseKey = RegistryKey.OpenBaseKey(Hive, View);
        if (Name is null)
        {
            baseKey.DeleteSubKeyTree(key, false);
            return;
        }

        using RegistryKey? registryKey = baseKey.OpenSubKey(key, true);
        registryKey?.DeleteValue(Name, false);
    }

    /// <summary>
    /// The key path as it lies in the registry when read through the view: on 64-bit Windows the
    /// 32-bit view of HKEY_LOCAL_MACHINE\SOFTWARE is SOFTWARE\WOW6432Node. Any other path, and a
    /// path already under WOW6432Node, stays as it is.
    /// </summary>
    public static string GetRedirectedKeyPath(RegistryHive hive, string key, RegistryView view)
    {
        string[] parts = key.Split('\\');
        if (hive != RegistryHive.LocalMachine || view != RegistryView.Registry32 || !Environment.Is64BitOperatingSystem ||
            !parts[0].Equals("SOFTWARE", StringComparison.OrdinalIgnoreCase) ||
            parts.Length > 1 && parts[1].Equals("WOW6432Node", StringComparison.OrdinalIgnoreCase))
        {
            return key;
        }

        return string.Join('\\', [parts[0], "WOW6432Node", .. parts[1..]]);
    }

    /// <summary>
    /// Writes the key back, or the value with its kind and data, creating the key where it is
    /// missing: a backup's restore.
    /// </summary>
    public void Write()
    {
        using var baseKey = RegistryKey.OpenBaseKey(Hive, View);
        using var subKey = baseKey.CreateSubKey(key, true);
        if (Name is not null) subKey.SetValue(Name, Value!, ValueKind);
    }

    /// <summary>
    /// The key the record sits in: a value's own key, a key's parent; null for a key at the top of
    /// the hive.
    /// </summary>
    public Record? GetContainingKey() => Name is not null ? CreateRegistryKey(Hive, key, View) : GetParentKey();

    /// <summary>
    /// The parent of the record's key; null for a key at the top of the hive.
    /// </summary>
    public Record? GetParentKey() => key.LastIndexOf('\\') is > 0 and var index ? CreateRegistryKey(Hive, key[..index], View) : null;
}
