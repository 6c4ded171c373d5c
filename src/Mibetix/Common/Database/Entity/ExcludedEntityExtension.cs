/*
 * Provides an extension that rewrites a registry exclusion's key path for its registry view and
 * leaves other exclusions unchanged.
 */
namespace Mibetix.Common.Database.Entity;

using App.Widgets;

public static class ExcludedEntityExtension
{
    public static ExcludedEntity ToExcludedEntityWithWow64(this ExcludedEntity excludedEntity)
    {
        // Only the registry kinds are touched; the entity is changed in place and the same
        // instance is returned.
        if (excludedEntity.SystemObjectType == SystemObjectKind.RegistryKey || excludedEntity.SystemObjectType == SystemObjectKind.RegistryValue)
        {
            excludedEntity.RegistryKey = RegistryPathFormatter.FormatKeyPath(Record.GetRedirectedKeyPath(excludedEntity.RegistryHive, excludedEntity.RegistryKey, excludedEntity.RegistryView));
        }

        return excludedEntity;
    }
}
