namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory.Enum;

/// <summary>
/// What a folder rule takes: the files of the folder, those of its subfolders too, or those and
/// the folder itself.
/// </summary>
public enum IncludeType
{
    FileAndCurrent,
    FileAndSubdirectory,
    FileSubdirectoryAndCurrent
}
