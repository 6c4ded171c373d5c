namespace Mibetix.Common.Database.Entity;

using Microsoft.Win32;

/// <summary>
/// A file, folder, registry key or registry value that the cleaners leave alone.
/// </summary>
public sealed record ExcludedEntity : BaseEntity
{
    public SystemObjectKind SystemObjectType { get; set; }

    public string FullPath { get; set; } = string.Empty;

    public RegistryHive RegistryHive { get; set; } = RegistryHive.CurrentUser;

    public string RegistryKey { get; set; } = string.Empty;

    public string RegistryValue { get; set; } = string.Empty;

    public RegistryView RegistryView { get; set; } = RegistryView.Default;

    public static ExcludedEntity CreateDirectory(string fullPath) => new() { SystemObjectType = SystemObjectKind.Directory, FullPath = fullPath };

    public static ExcludedEntity CreateFile(string fullPath) => new() { SystemObjectType = SystemObjectKind.File, FullPath = fullPath };

    /// <summary>
    /// Two exclusions are the same when they are of one kind and name one location, whatever the
    /// case of its letters.
    /// </summary>
    public bool AreEqual(ExcludedEntity other) =>
        other is not null && SystemObjectType == other.SystemObjectType &&
        string.Equals(FullPath, other.FullPath, StringComparison.OrdinalIgnoreCase) &&
        (SystemObjectType is not (SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue) ||
         RegistryHive == other.RegistryHive && RegistryView == other.RegistryView &&
         string.Equals(RegistryKey, other.RegistryKey, StringComparison.OrdinalIgnoreCase) &&
         string.Equals(RegistryValue, other.RegistryValue, StringComparison.OrdinalIgnoreCase));
}
