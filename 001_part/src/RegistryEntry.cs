using System;

using Microsoft.Win32;

public sealed partial record RegistryEntry
{
    /// <summary>
    /// A default-constructed entry describes a registry key under ClassesRoot with empty path and
    /// value name. View and value kind stay at their enum defaults.
    /// </summary>
    private SystemTypes.SystemObjectKind systemObjectType = SystemTypes.SystemObjectKind.RegistryKey;
    private RegistryHive hive = RegistryHive.ClassesRoot;
    private string keyPath = string.Empty;
    private string valueName = string.Empty;
    private RegistryValueKind valueKind;
    private object? value;
    private RegistryView view;
    private DateTime? lastWriteTime;

    public RegistryEntry()
    {
    }

    private RegistryEntry(SystemTypes.SystemObjectKind systemObjectType, RegistryHive hive, string keyPath)
    {
        this.SystemObjectType = systemObjectType;
        this.Hive = hive;
        this.KeyPath = keyPath;
    }

    private RegistryEntry(SystemTypes.SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, RegistryView view)
    {
        this.SystemObjectType = systemObjectType;
        this.Hive = hive;
        this.KeyPath = keyPath;
        this.View = view;
    }

    /// <summary>
    /// Chains to the view overload, then adds the write time.
    /// </summary>
    private RegistryEntry(SystemTypes.SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, RegistryView view, DateTime? lastWriteTime)
        : this(systemObjectType, hive, keyPath, view)
    {
        this.LastWriteTime = lastWriteTime;
    }

    private RegistryEntry(SystemTypes.SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName)
    {
        this.SystemObjectType = systemObjectType;
        this.Hive = hive;
        this.KeyPath = keyPath;
        this.ValueName = valueName;
    }

    private RegistryEntry(SystemTypes.SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName,
        RegistryValueKind valueKind, object? value, RegistryView view)
    {
        this.SystemObjectType = systemObjectType;
        this.Hive = hive;
        this.KeyPath = keyPath;
        this.ValueName = valueName;
        this.ValueKind = valueKind;
        this.Value = value;
        this.View = view;
    }

    /// <summary>
    /// Chains to the full value overload so the field assignments are kept in one place.
    /// </summary>
    private RegistryEntry(SystemTypes.SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName,
        RegistryValueKind valueKind, object? value, RegistryView view, DateTime? lastWriteTime)
        : this(systemObjectType, hive, keyPath, valueName, valueKind, value, view)
    {
        this.LastWriteTime = lastWriteTime;
    }

    /// <summary>
    /// The setter is private, so the object kind can only be chosen by a constructor.
    /// </summary>
    public SystemTypes.SystemObjectKind SystemObjectType
    {
        get => this.systemObjectType;
        private set => this.systemObjectType = value;
    }
}
