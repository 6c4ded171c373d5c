/*
 * Turns a database cleaner entity into an included-list row that starts unticked and shows the
 * entity's normalized full path. For anything that is not a directory, the detail is the
 * single-file label. For a directory, the detail names what is covered (files only, files and
 * subfolders, or those plus the folder itself), followed by a middle dot and the entity's
 * FileName.
 */
using App.Widgets;
using Mibetix.Common.Wpf.Core.Extensions;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.Entity;

public static class IncludedEntityViewExtension
{
    public static IncludedViewEntity ToIncludedViewEntity(this Mibetix.Common.Database.Entity.DriveCleanerEntity driveCleanerEntity)
    {
        var isDirectory = driveCleanerEntity.SystemObjectType == SystemObjectKind.Directory;

        var files = Core.Language.Global.File;

        if (isDirectory)
        {
            files = driveCleanerEntity.IsRecursive
                ? driveCleanerEntity.IsDeleteDirectory
                    ? Core.Language.Global.FilesSubfoldersAndCurrent
                    : Core.Language.Global.FilesSubfolders
                : Core.Language.Global.Files;

            files = $"{files}·{driveCleanerEntity.FileName}";
        }

        return new IncludedViewEntity
        {
            IsChecked = false,

            Element = driveCleanerEntity.FullPath.NormalizePath(),

            Detail = files,

            DriveCleanerEntity = driveCleanerEntity
        };
    }
}
