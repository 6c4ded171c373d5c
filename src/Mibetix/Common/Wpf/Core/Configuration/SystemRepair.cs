#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Scan type of the system repair, for manual and for scheduled (task) runs. A custom selection lists, comma separated, the Ids whose tick differs from the default.
/// </summary>
public static class SystemRepair
{
    public static int ScanType { get; set; } = (int)CleanerKind.Recommended;
    public static int ScanTypeTask { get; set; } = (int)CleanerKind.Recommended;
    public static string ScanTypeCustomSelection { get; set; } = string.Empty;
    public static string ScanTypeTaskCustomSelection { get; set; } = string.Empty;
    public static bool IsScanTypeSelectedByUser { get; set; }
}
}
