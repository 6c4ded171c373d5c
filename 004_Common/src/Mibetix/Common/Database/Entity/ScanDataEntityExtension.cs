using System;

namespace Mibetix.Common.Database.Entity
{
    /// <summary>
    /// Maps a stored scan finding to either a removal item or a backup record; each method handles
    /// only the kinds listed in its switch and throws for any other kind.
    /// </summary>
    public static class ScanDataEntityExtension
    {
        /// <summary>
        /// Files are not handled here, so a File finding throws; registry values are rebuilt from
        /// stored data.
        /// </summary>
        public static RegistryItem ToRegistryEntity(this ScanDataEntity scanDataEntity)
        {
            switch (scanDataEntity.SystemObjectType)
            {
                case SystemObjectKind.RegistryKey:
                    return RegistryItem.CreateKey(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryView);

                case SystemObjectKind.RegistryValue:
                    // Stored data is turned into a typed value using the stored value kind, so the
                    // two must stay consistent.
                    return RegistryItem.CreateConcreteValue(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryValue, scanDataEntity.RegistryValueKind, RegistryDataConverter.CreateValue(scanDataEntity.RegistryData, scanDataEntity.RegistryValueKind), scanDataEntity.RegistryView);

                default:
                    throw new Exception("SystemObjectType is not implemented");
            }
        }

        public static BackupDataEntity ToBackupDataEntity(this ScanDataEntity scanDataEntity)
        {
            switch (scanDataEntity.SystemObjectType)
            {
                case SystemObjectKind.File:
                    // The file is read at conversion time to hash it, so the file must still exist
                    // and be readable here.
                    return BackupDataEntity.CreateFile(scanDataEntity.FullPath, FileHasher.CalculateFileHashSha1(scanDataEntity.FullPath));

                case SystemObjectKind.RegistryKey:
                    return BackupDataEntity.CreateRegistryKey(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryView);

                case SystemObjectKind.RegistryValue:
                    // Unlike removal, the backup keeps the raw stored data without converting it.
                    return BackupDataEntity.CreateRegistryValue(scanDataEntity.RegistryHive, scanDataEntity.RegistryKey, scanDataEntity.RegistryValue, scanDataEntity.RegistryValueKind, scanDataEntity.RegistryData, scanDataEntity.RegistryView);

                default:
                    throw new Exception("SystemObjectType is not implemented");
            }
        }
    }
}
