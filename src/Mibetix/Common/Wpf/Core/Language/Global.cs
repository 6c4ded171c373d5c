namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Texts shared by every tool. The default is "- " plus the property name, as in the other text classes.
/// </summary>
public static class Global
{
    public static string Confirmation { get; set; } = "- Confirmation";

    public static string Information { get; set; } = "- Information";

    public static string File { get; set; } = "- File";

    public static string Files { get; set; } = "- Files";

    public static string FilesSubfolders { get; set; } = "- FilesSubfolders";

    public static string FilesSubfoldersAndCurrent { get; set; } = "- FilesSubfoldersAndCurrent";

    public static string Copy { get; set; } = "- Copy";

    public static string Paste { get; set; } = "- Paste";
}
