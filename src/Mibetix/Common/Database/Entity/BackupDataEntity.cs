/*
 * Describes one backed-up system object as a database record: a file, a registry key or a registry
 * value. Callers build it through the three Create methods. Each method sets SystemObjectType and
 * only the fields that kind uses, leaving the rest at their defaults. The extension method later
 * turns a registry entry back into a Record, switching on SystemObjectType to pick which fields
 * are read.
 */
using App.Widgets;
using Microsoft.Win32;

namespace Mibetix.Common.Database.Entity;

public sealed record BackupDataEntity() : BaseEntity
{
    /// <summary>
    /// No factory method sets this, so it stays 0 until the caller assigns it.
    /// </summary>
    public int BackupRowId { get; set; }

    public SystemObjectKind SystemObjectType { get; set; }
    public string FullPath { get; set; } = string.Empty;
    public byte[] Content { get; set; } = [];
    public RegistryHive RegistryHive { get; set; }
    public string RegistryKey { get; set; } = string.Empty;
    public string RegistryValue { get; set; } = string.Empty;
    public RegistryValueKind RegistryValueKind { get; set; }
    /// <summary>
    /// Nullable because only CreateRegistryValue fills it; file and key entries leave it null.
    /// </summary>
    public string? RegistryData { get; set; }
    public RegistryView RegistryView { get; set; }

    /// <summary>
    /// Each private constructor chains to this(), so the property initializers run first and then
    /// only the kind's own fields are overwritten. For example, a file entry keeps RegistryKey as
    /// an empty string.
    /// </summary>
    private BackupDataEntity(
        SystemObjectKind type,
        string fullPath,
        byte[] content) : this()
    {
        SystemObjectType = type;
        FullPath = fullPath;
        Content = content;
    }

    private BackupDataEntity(
        SystemObjectKind type,
        RegistryHive registryHive,
        string registryKey,
        RegistryView registryView) : this()
    {
        SystemObjectType = type;
        RegistryHive = registryHive;
        RegistryKey = registryKey;
        RegistryView = registryView;
    }

    private BackupDataEntity(
        SystemObjectKind type,
        RegistryHive registryHive,
        string registryKey,
        string registryValue,
        RegistryValueKind registryValueKind,
        string registryData,
        RegistryView registryView) : this()
    {
        SystemObjectType = type;
        RegistryHive = registryHive;
        RegistryKey = registryKey;
        RegistryValue = registryValue;
        RegistryValueKind = registryValueKind;
        RegistryData = registryData;
        RegistryView = registryView;
    }

    /// <summary>
    /// The array is stored by reference, not copied, so later changes to the caller's array show in
    /// the entity.
    /// </summary>
    public static BackupDataEntity CreateFile(string fullPath, byte[] content)
        => new(
            type: SystemObjectKind.File,
            fullPath: fullPath,
            content: content);

    public static BackupDataEntity CreateRegistryKey(
        RegistryHive registryHive,
        string registryKey,
        RegistryView registryView)
        => new(
            type: SystemObjectKind.RegistryKey,
            registryHive: registryHive,
            registryKey: registryKey,
            registryView: registryView);

    public static BackupDataEntity CreateRegistryValue(
        RegistryHive registryHive,
        string registryKey,
        string registryValue,
        RegistryValueKind registryValueKind,
        string registryData,
        RegistryView registryView)
        => new(
            type: SystemObjectKind.RegistryValue,
            registryHive: registryHive,
            registryKey: registryKey,
            registryValue: registryValue,
            registryValueKind: registryValueKind,
            registryData: registryData,
            registryView: registryView);

    /// <summary>
    /// Specialized constructor for use only with with expressions. Use the
    /// Create static method instead.
    /// </summary>
    private BackupDataEntity(BackupDataEntity original) : base(original)
    {
        // This constructor does not chain to this(), so the initializers have already run. Each
        // property must be copied here, or a with expression would reset it to its default.
        // Content ends up shared between the copy and the original.
        BackupRowId = original.BackupRowId;
        SystemObjectType = original.SystemObjectType;
        FullPath = original.FullPath;
        Content = original.Content;
        RegistryHive = original.RegistryHive;
        RegistryKey = original.RegistryKey;
        RegistryValue = original.RegistryValue;
        RegistryValueKind = original.RegistryValueKind;
        RegistryData = original.RegistryData;
        RegistryView = original.RegistryView;
    }
}

public static class BackupDataEntityExtension
{
    extension(BackupDataEntity backupDataEntity)
    {
        // A key entry passes hive, key and view. A value entry also passes the value name and
        // kind, and the stored string converted to bytes for that kind. The null-forgiving
        // operator relies on RegistryData having been set, as CreateRegistryValue does. File
        // entries throw.
        public Record ToRegistryEntity() => backupDataEntity.SystemObjectType switch
        {
            SystemObjectKind.RegistryKey => Record.Create(
                hive: backupDataEntity.RegistryHive,
                keyMatch: backupDataEntity.RegistryKey,
                registryView: backupDataEntity.RegistryView),

            SystemObjectKind.RegistryValue => Record.Create(
                hive: backupDataEntity.RegistryHive,
                keyMatch: backupDataEntity.RegistryKey,
                name: backupDataEntity.RegistryValue,
                registryValueKind: backupDataEntity.RegistryValueKind,
                registryData: RegistryDataConverter.DataToByteArray(
                    backupDataEntity.RegistryData!,
                    backupDataEntity.RegistryValueKind),
                registryView: backupDataEntity.RegistryView),

            _ => throw new Exception("Not Implented")
        };
    }
}
