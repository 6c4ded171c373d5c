/*
 * Turns a stored drive-cleaner record into an unchecked row for the included-items view. The row
 * shows the record's filesystem path, or a registry path built from its hive, key and value,
 * depending on the record's object kind.
 */
using Mibetix.Common.Database.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory.Entity
{
    public static class IncludedEntityViewExtension
    {
        public static DirectoryViewEntity ToDirectoryViewEntity(this DriveCleanerEntity driveCleanerEntity)
        {
            // Both registry kinds, key and value, take the registry branch. Every other kind shows
            // FullPath unchanged.
            bool isRegistry = driveCleanerEntity.SystemObjectType == SystemObjectKind.RegistryKey
                              || driveCleanerEntity.SystemObjectType == SystemObjectKind.RegistryValue;
            bool isRegistryValue = driveCleanerEntity.SystemObjectType == SystemObjectKind.RegistryValue;
            // For example, a value record shows the hive text, a separator, the key, a separator
            // and then the value name. A key record stops after the key. Both separators come from
            // the same lookup id.
            return new DirectoryViewEntity()
            {
                IsChecked = false,
                Element = isRegistry
                    ? RegistryPathFormatter.FromId(driveCleanerEntity.RegistryHive) + StringLookup.Get(-1838854276) + driveCleanerEntity.RegistryKey
                      + (isRegistryValue ? StringLookup.Get(-1838854276) + driveCleanerEntity.RegistryValue : string.Empty)
                    : driveCleanerEntity.FullPath,
                DriveCleanerEntity = driveCleanerEntity
            };
        }
    }
}
