namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// The drive analyzer's texts. The size texts take the formatted size as {0}.
/// </summary>
public static class DriveAnalyzer
{
    public static string TotalSize           { get; set; } = "Total size: {0}";
    public static string UsedSpace           { get; set; } = "Used space: {0}";
    public static string FreeSpace           { get; set; } = "Free space: {0}";
    public static string HealthStatusSuccess { get; set; } = "The drive is healthy";
    public static string HealthStatusWarning { get; set; } = "The drive reports a warning";
    public static string HealthStatusFailure { get; set; } = "The drive reports a failure";
    public static string HealthStatusUnknown { get; set; } = "The drive's health is unknown";
    public static string Directories         { get; set; } = "Folders";
    public static string Files               { get; set; } = "Files";
    public static string Extensions          { get; set; } = "Extensions";
}
