/*
 * Describes one registry key or value as a record: the object kind, hive and key path and, for
 * values, the name, kind, data and view, plus an optional last write time. Outside code gets only
 * getters, because the setters are private. The private constructors set different subsets of the
 * fields and leave the rest at their defaults. Record equality compares every field, so two
 * entries are equal only when all of them match.
 */
using System;

using Microsoft.Win32;

public sealed partial record RegistryEntry
{
    /// <summary>
    /// The defaults are RegistryKey and ClassesRoot with an empty path and name; the public
    /// constructor and any constructor that skips them keep these values.
    /// </summary>
    private SystemObjectKind systemObjectType = SystemObjectKind.RegistryKey;
    private RegistryHive hive = RegistryHive.ClassesRoot;
    private string keyPath = string.Empty;
    private string valueName = string.Empty;
    /// <summary>
    /// Left at default(RegistryValueKind), which is Unknown, when no kind is given.
    /// </summary>
    private RegistryValueKind valueKind;
    /// <summary>
    /// Typed as object, so record equality uses object.Equals here: a byte[] or string[] value
    /// equals another only if it is the same array instance.
    /// </summary>
    private object? value;
    /// <summary>
    /// Left at RegistryView.Default when no view is given.
    /// </summary>
    private RegistryView view;
    /// <summary>
    /// Null when no time is supplied.
    /// </summary>
    private DateTime? lastWriteTime;

    public RegistryEntry()
    {
    }

    /// <summary>
    /// Key form without a view: View stays Default and LastWriteTime null.
    /// </summary>
    private RegistryEntry(SystemObjectKind systemObjectType, RegistryHive hive, string keyPath)
    {
        this.SystemObjectType = systemObjectType;
        this.Hive = hive;
        this.KeyPath = keyPath;
    }

    private RegistryEntry(SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, RegistryView view)
    {
        this.SystemObjectType = systemObjectType;
        this.Hive = hive;
        this.KeyPath = keyPath;
        this.View = view;
    }

    /// <summary>
    /// Chains to the view constructor, then adds the time.
    /// </summary>
    private RegistryEntry(SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, RegistryView view, DateTime? lastWriteTime)
        : this(systemObjectType, hive, keyPath, view)
    {
        this.LastWriteTime = lastWriteTime;
    }

    /// <summary>
    /// Value name only: ValueKind, Value and View keep their defaults.
    /// </summary>
    private RegistryEntry(SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName)
    {
        this.SystemObjectType = systemObjectType;
        this.Hive = hive;
        this.KeyPath = keyPath;
        this.ValueName = valueName;
    }

    private RegistryEntry(SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName,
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
    /// Chains to the full value constructor, then adds the time.
    /// </summary>
    private RegistryEntry(SystemObjectKind systemObjectType, RegistryHive hive, string keyPath, string valueName,
        RegistryValueKind valueKind, object? value, RegistryView view, DateTime? lastWriteTime)
        : this(systemObjectType, hive, keyPath, valueName, valueKind, value, view)
    {
        this.LastWriteTime = lastWriteTime;
    }

    /// <summary>
    /// The private setters let only code inside the record assign these properties.
    /// </summary>
    public SystemObjectKind SystemObjectType
    {
        get => this.systemObjectType;
        private set => this.systemObjectType = value;
    }

    public RegistryHive Hive { get => this.hive; private set => this.hive = value; }

    public string KeyPath { get => this.keyPath; private set => this.keyPath = value; }

    public string ValueName { get => this.valueName; private set => this.valueName = value; }

    public RegistryValueKind ValueKind { get => this.valueKind; private set => this.valueKind = value; }

    public object? Value { get => this.value; private set => this.value = value; }

    public RegistryView View { get => this.view; private set => this.view = value; }

    public DateTime? LastWriteTime { get => this.lastWriteTime; private set => this.lastWriteTime = value; }
}
