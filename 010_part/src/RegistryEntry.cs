using Microsoft.Win32;

public sealed partial record RegistryEntry
{
    /// <summary>
    /// A plain new entry describes a key under ClassesRoot with an empty path until its fields are
    /// set.
    /// </summary>
    private ObjectKind _SystemObjectType = ObjectKind.RegistryKey;

    private RegistryHive _Hive = RegistryHive.ClassesRoot;

    private string _KeyPath = string.Empty;

    private string _ValueName = string.Empty;

    private RegistryValueKind _ValueKind;

    private object? _Value;

    private RegistryView _View;

    private DateTime? _LastWriteTime;

    public RegistryEntry()
    {
    }

    private RegistryEntry(ObjectKind systemObjectType, RegistryHive hive, string keyPath)
    {
        SystemObjectType = systemObjectType;
        Hive = hive;
        KeyPath = keyPath;
    }

    private RegistryEntry(ObjectKind systemObjectType, RegistryHive hive, string keyPath, RegistryView view)
    {
        SystemObjectType = systemObjectType;
        Hive = hive;
        KeyPath = keyPath;
        View = view;
    }

    /// <summary>
    /// Chains to the view constructor and then adds the write time, so both keep the same base
    /// fields.
    /// </summary>
    private RegistryEntry(ObjectKind systemObjectType, RegistryHive hive, string keyPath, RegistryView view, DateTime? lastWriteTime) : this(systemObjectType, hive, keyPath, view)
    {
        LastWriteTime = lastWriteTime;
    }

    /// <summary>
    /// Leaves View at its default and the value kind unset. Use it for entries that name a value
    /// without any data.
    /// </summary>
    private RegistryEntry(ObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName)
    {
        SystemObjectType = systemObjectType;
        Hive = hive;
        KeyPath = keyPath;
        ValueName = valueName;
    }

    private RegistryEntry(ObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName, RegistryValueKind valueKind, object? value, RegistryView view)
    {
        SystemObjectType = systemObjectType;
        Hive = hive;
        KeyPath = keyPath;
        ValueName = valueName;
        ValueKind = valueKind;
        Value = value;
        View = view;
    }

    /// <summary>
    /// Chains to the full value constructor, then records when the key was last written.
    /// </summary>
    private RegistryEntry(ObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName, RegistryValueKind valueKind, object? value, RegistryView view, DateTime? lastWriteTime) : this(systemObjectType, hive, keyPath, valueName, valueKind, value, view)
    {
        LastWriteTime = lastWriteTime;
    }

    public ObjectKind SystemObjectType
    {
        get => _SystemObjectType;
        private set => _SystemObjectType = value;
    }
}
