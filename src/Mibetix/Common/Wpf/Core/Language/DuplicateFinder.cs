/*
 * Holds the user-facing text for the duplicate scan screens as static string properties with
 * English defaults. Each property has a public setter, so any code can replace the text at
 * runtime, and every reader sees the last value assigned for the life of the process.
 */
namespace Mibetix.Common.Wpf.Core.Language;

public static class DuplicateFinder
{
    /// <summary>
    /// The property names and the default wording use different verbs (Omit versus Skip, Exclude
    /// and Ignore), so look these up by property name, not by text.
    /// </summary>
    public static string AdaptiveComparison { get; set; } = "Adaptive comparison";
    public static string OmitUncommonFiles  { get; set; } = "Skip uncommon files";
    public static string OmitSystemFiles    { get; set; } = "Exclude system files";
    public static string OmitSmallFiles     { get; set; } = "Ignore small files";
    public static string ScanInformation    { get; set; } = "Performs a scan of selected files and folders to find duplicates. Keep in mind you can start this process from the folder or file's context menu";
    public static string ScanningDescription { get; set; } = "Mibetix UninstallManager is scanning selected items for duplicates. Please wait";
    public static string SelectFolders      { get; set; } = "Select Folders";
    public static string SelectDrives       { get; set; } = "Select Drive(s)";

    /// <summary>
    /// The results window's tabs: every duplicate, then one per media family.
    /// </summary>
    public static string AllFiles { get; set; } = "- AllFiles";
    /// <summary>
    /// Each tab default starts with a dash and a space, and that prefix is part of the string
    /// itself.
    /// </summary>
    public static string Images { get; set; } = "- Images";
    public static string Audio { get; set; } = "- Audio";
    public static string Video { get; set; } = "- Video";
    public static string Documents { get; set; } = "- Documents";
    public static string Archives { get; set; } = "- Archives";
}
