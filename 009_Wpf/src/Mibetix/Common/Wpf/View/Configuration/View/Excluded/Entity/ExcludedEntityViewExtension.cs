using Mibetix.Common.Database.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity
{
    public static class ExcludedEntityViewExtension
    {
        /// <summary>
        /// Registry keys show as hive\key and registry values as hive\key\value; other kinds show
        /// FullPath.
        /// </summary>
        public static ExcludedViewEntity ToExcludedViewEntity(this ExcludedEntity excludedEntity)
        {
            bool isKey = excludedEntity.SystemObjectType == IoKinds.EntryKind.RegistryKey || excludedEntity.SystemObjectType == IoKinds.EntryKind.RegistryValue;
            bool isValue = excludedEntity.SystemObjectType == IoKinds.EntryKind.RegistryValue;

            return new ExcludedViewEntity()
            {
                IsChecked = false,
                Element = isKey ? RegistryHiveFormatter.Format(excludedEntity.RegistryHive) + @"\" + excludedEntity.RegistryKey + (isValue ? @"\" + excludedEntity.RegistryValue : string.Empty) : excludedEntity.FullPath,
                ExcludedEntity = excludedEntity
            };
        }
    }
}
