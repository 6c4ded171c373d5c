/*
 * Turns a drive cleaner entity into an unticked row for the included list, showing registry
 * objects as a path and anything else by its full path.
 */
using Microsoft.Win32;
using Mibetix.Common.Database.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.View.Included;

/// <summary>
/// Represents the extension for viewer entity DiskCleaner.
/// </summary>
public static class IncludedEntityViewExtension
{
    /// <summary>
    /// Provides a conversion from DriveCleanerEntity to IncludedViewEntity
    /// </summary>
    public static IncludedViewEntity ToIncludedViewEntity(this DriveCleanerEntity diskCleanerEntity)
    {
        var registryKeyOrValue = diskCleanerEntity.SystemObjectType is SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue;
        var registryValue      = diskCleanerEntity.SystemObjectType is SystemObjectKind.RegistryValue;

        // For a registry key the text is the FromId hive text, a backslash and the key; a registry
        // value adds a further backslash and the value name.
        return new IncludedViewEntity
        {
            IsChecked = false,
            Element = registryKeyOrValue
                ? $"{RegistryPathFormatter.FromId(diskCleanerEntity.RegistryHive)}\\{diskCleanerEntity.RegistryKey}{(registryValue ? $"\\{diskCleanerEntity.RegistryValue}" : string.Empty)}"
                : diskCleanerEntity.FullPath,
            DiskCleanerEntity = diskCleanerEntity
        };
    }
}
