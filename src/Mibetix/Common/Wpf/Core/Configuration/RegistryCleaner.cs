#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Scan type of the registry cleaner, for manual and for scheduled (task) runs.
/// </summary>
public static class RegistryCleaner
{
    public static int ScanType { get; set; } = (int)CleanerKind.Recommended;
    public static int ScanTypeTask { get; set; } = (int)CleanerKind.Recommended;
    public static bool IsScanTypeSelectedByUser { get; set; }
}
}
