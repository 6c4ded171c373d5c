/*
 * Turns a database cleaner entity into a list row. A translatable name is looked up as a static
 * property of that name on the language class, and the raw name is kept if none is found. The row
 * starts with the entity's stored tick, and IsIncluded is true only for the entity whose Id is
 * 3009.
 */
using System.Reflection;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.Entity;

public static class DriveCleanerViewExtension
{
    public static DriveCleanerViewEntity ToDriveCleanerViewEntity(this Mibetix.Common.Database.Entity.DriveCleanerEntity driveCleanerEntity)
    {
        var name = driveCleanerEntity.Name;

        if (driveCleanerEntity.IsTranslatableName)
        {
            var propiedad = typeof(Core.Language.DriveCleaner).GetProperty(name, BindingFlags.Static | BindingFlags.Public);

            name = propiedad?.GetValue(propiedad.Name)?.ToString() ?? name;
        }

        return new DriveCleanerViewEntity
        {
            IsChecked = driveCleanerEntity.IsChecked,

            Element = name,

            Section = driveCleanerEntity.Section,

            IsIncluded = driveCleanerEntity.Id == 3009,

            DriveCleanerEntity = driveCleanerEntity
        };
    }
}
