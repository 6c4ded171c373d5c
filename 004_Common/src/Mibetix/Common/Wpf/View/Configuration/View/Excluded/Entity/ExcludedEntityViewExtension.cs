using Mibetix.Common.Database.Entity;
using Mibetix.Common.Service.Context.System;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity;

public static class ExcludedEntityViewExtension
{
    public static ExcludedViewEntity ToExcludedViewEntity(this ExcludedEntity excludedEntity)
    {
        // Registry keys and values both render as a hive-rooted path; every other kind is shown as
        // a file path.
        var isRegistry = excludedEntity.SystemObjectType is SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue;
        
        var isRegistryValue = SystemObjectKind.RegistryValue == excludedEntity.SystemObjectType;

        return new ExcludedViewEntity()
        {
            IsChecked = false,
            Element = isRegistry ? excludedEntity.RegistryHive.AsRegistryHive() + @"\" + excludedEntity.RegistryKey + (isRegistryValue ? @"\" + excludedEntity.RegistryValue : string.Empty) : AppDataLocator.AsFullPath(excludedEntity.FullPath), ExcludedEntity = excludedEntity
        };
    }
}
