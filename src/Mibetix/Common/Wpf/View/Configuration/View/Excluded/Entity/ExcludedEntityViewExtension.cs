/*
 * Turns a stored exclusion record into an unchecked view row. The row's display text is built from
 * registry parts for registry entries, or from the remade file path otherwise, and the original
 * record stays attached to the row.
 */
using App.Widgets;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity;

public static class ExcludedEntityViewExtension
{
    public static ExcludedViewEntity ToExcludedViewEntity(this Database.Entity.ExcludedEntity excludedEntity)
    {
        // RegistryKey and RegistryValue both take the registry branch, which joins the hive text
        // and the key with the looked-up string. Any other kind uses FullPath instead.
        bool isRegistryEntry = excludedEntity.SystemObjectType is SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue;
        // Only RegistryValue appends the same looked-up string plus the value name. A RegistryKey
        // ends at the key.
        bool isRegistryValue = excludedEntity.SystemObjectType == SystemObjectKind.RegistryValue;

        return new ExcludedViewEntity
        {
            IsChecked = false,
            Element = isRegistryEntry
                ? RegistryPathFormatter.FromId(excludedEntity.RegistryHive) + StringLookup.Get(-1834252909) + excludedEntity.RegistryKey +
                  (isRegistryValue ? StringLookup.Get(-1834252909) + excludedEntity.RegistryValue : string.Empty)
                : DictionaryExtensions.RemakeFullPath(excludedEntity.FullPath),
            ExcludedEntity = excludedEntity
        };
    }
}
