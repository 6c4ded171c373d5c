using Microsoft.Win32;

namespace Mibetix.Common.Database.Entity;


/// <summary>
/// One backed-up system object: either a file, which uses FullPath and Content, or a registry key
/// or value, which uses the Registry fields.
/// </summary>
public sealed record BackupDataEntity : BaseEntity
{
    private int mBackupRowId;
    public int BackupRowId
    {
        get => mBackupRowId;
        set => mBackupRowId = value;
    }
    private ScanUi.SystemObjectKind mSystemObjectType;
    public ScanUi.SystemObjectKind SystemObjectType
    {
        get => mSystemObjectType;
        set => mSystemObjectType = value;
    }
    private string mFullPath = string.Empty;
    public string FullPath
    {
        get => mFullPath;
        set => mFullPath = value;
    }
    private byte[] mContent = [];
    public byte[] Content
    {
        get => mContent;
        set => mContent = value;
    }
    private Microsoft.Win32.RegistryHive mRegistryHive;
    public Microsoft.Win32.RegistryHive RegistryHive
    {
        get => mRegistryHive;
        set => mRegistryHive = value;
    }
    private string mRegistryKey = string.Empty;
    public string RegistryKey
    {
        get => mRegistryKey;
        set => mRegistryKey = value;
    }
    private string mRegistryValue = string.Empty;
    public string RegistryValue
    {
        get => mRegistryValue;
        set => mRegistryValue = value;
    }
    private Microsoft.Win32.RegistryValueKind mRegistryValueKind;
    public Microsoft.Win32.RegistryValueKind RegistryValueKind
    {
        get => mRegistryValueKind;
        set => mRegistryValueKind = value;
    }
    /// <summary>
    /// Has no initializer, unlike the other strings, so it is null on file and key entries.
    /// </summary>
    private string mRegistryData;
    public string RegistryData
    {
        get => mRegistryData;
        set => mRegistryData = value;
    }
    private Microsoft.Win32.RegistryView mRegistryView;
    public Microsoft.Win32.RegistryView RegistryView
    {
        get => mRegistryView;
        set => mRegistryView = value;
    }

    //Methods
    public BackupDataEntity() : base()
    {

    }
    /// <summary>
    /// File variant; the registry fields keep their defaults.
    /// </summary>
    private BackupDataEntity(ScanUi.SystemObjectKind aType, string aPath, byte[] aContent) : this()
    {
        SystemObjectType = aType;
        FullPath = aPath;
        Content = aContent;
    }
    /// <summary>
    /// Registry-key variant; RegistryValue and RegistryData are left empty or unset.
    /// </summary>
    private BackupDataEntity(ScanUi.SystemObjectKind aType, Microsoft.Win32.RegistryHive aRegistryHive, string aRegistryKey, Microsoft.Win32.RegistryView aRegistryView) : this()
    {
        SystemObjectType = aType;
        RegistryHive = aRegistryHive;
        RegistryKey = aRegistryKey;
        RegistryView = aRegistryView;
    }
    /// <summary>
    /// Copy constructor used by the record's with-expressions; Content is the same array reference,
    /// so both copies share the bytes.
    /// </summary>
    private BackupDataEntity(BackupDataEntity original) : base(original)
    {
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
    public static BackupDataEntity CreateFile(string fullPath, byte[] content)
    {
        return new BackupDataEntity(ScanUi.SystemObjectKind.File, fullPath, content);
    }
    public static BackupDataEntity CreateRegistryKey(Microsoft.Win32.RegistryHive registryHive, string registryKey, Microsoft.Win32.RegistryView registryView)
    {
        return new BackupDataEntity(ScanUi.SystemObjectKind.RegistryKey, registryHive, registryKey, registryView);
    }
    /// <summary>
    /// Registry-value variant; RegistryData holds the data as text, and RegistryValueKind says how
    /// to turn it back.
    /// </summary>
    private BackupDataEntity(ScanUi.SystemObjectKind aType, Microsoft.Win32.RegistryHive aRegistryHive, string aRegistryKey, string aRegistryValue, Microsoft.Win32.RegistryValueKind aRegistryValueKind, string aRegistryData, Microsoft.Win32.RegistryView aRegistryView) : this()
    {
        SystemObjectType = aType;
        RegistryHive = aRegistryHive;
        RegistryKey = aRegistryKey;
        RegistryValue = aRegistryValue;
        RegistryValueKind = aRegistryValueKind;
        RegistryData = aRegistryData;
        RegistryView = aRegistryView;
    }
    public static BackupDataEntity CreateRegistryValue(Microsoft.Win32.RegistryHive registryHive, string registryKey, string registryValue, Microsoft.Win32.RegistryValueKind registryValueKind, string registryData, Microsoft.Win32.RegistryView registryView)
    {
        return new BackupDataEntity(ScanUi.SystemObjectKind.RegistryValue, registryHive, registryKey, registryValue, registryValueKind, registryData, registryView);
    }
}
public static class BackupDataEntityExtension
{
    /// <summary>
    /// Only registry kinds convert; a File entry, or any other kind, throws.
    /// </summary>
    public static RegistryEntity ToRegistryEntity(this BackupDataEntity backupDataEntity)
    {
        return backupDataEntity.SystemObjectType switch
        {
            ScanUi.SystemObjectKind.RegistryKey => RegistryEntity.anq(backupDataEntity.RegistryHive, backupDataEntity.RegistryKey, backupDataEntity.RegistryView),
            ScanUi.SystemObjectKind.RegistryValue => RegistryEntity.anq(backupDataEntity.RegistryHive, backupDataEntity.RegistryKey, backupDataEntity.RegistryValue, backupDataEntity.RegistryValueKind, RegistryDataConverter.bnj(backupDataEntity.RegistryData, backupDataEntity.RegistryValueKind), backupDataEntity.RegistryView),
            _ => throw new Exception(StringDecoder.cnk(1977040048)),
        };
    }
}
