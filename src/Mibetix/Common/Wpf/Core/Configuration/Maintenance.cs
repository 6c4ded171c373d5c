#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Scan type of the maintenance, for manual and for scheduled (task) runs. A custom selection lists, comma separated, the category names whose tick differs from the default.
/// </summary>
public static class Maintenance
{
    public static int ScanType { get; set; } = (int)CleanerKind.Recommended;
    public static int ScanTypeTask { get; set; } = (int)CleanerKind.Recommended;
    public static string ScanTypeCustomSelection { get; set; } = string.Empty;
    public static string ScanTypeTaskCustomSelection { get; set; } = string.Empty;
    public static bool IsScanTypeSelectedByUser { get; set; }

    /// <summary>
    /// What the computer does after a scheduled maintenance: the name of a Language.Settings Action text.
    /// </summary>
    public static string ActionAfterScanTask { get; set; } = nameof(Language.Settings.ActionNone);
}
}
