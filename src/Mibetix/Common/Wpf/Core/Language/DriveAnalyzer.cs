namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// The drive analyzer's texts. The default is "- " plus the property name, as in the other text
/// classes; the size texts take the formatted size as {0}.
/// </summary>
public static class DriveAnalyzer
{
    public static string TotalSize           { get; set; } = "- TotalSize {0}";
    public static string UsedSpace           { get; set; } = "- UsedSpace {0}";
    public static string FreeSpace           { get; set; } = "- FreeSpace {0}";
    public static string HealthStatusSuccess { get; set; } = "- HealthStatusSuccess";
    public static string HealthStatusWarning { get; set; } = "- HealthStatusWarning";
    public static string HealthStatusFailure { get; set; } = "- HealthStatusFailure";
    public static string HealthStatusUnknown { get; set; } = "- HealthStatusUnknown";
    public static string Directories         { get; set; } = "- Directories";
    public static string Files               { get; set; } = "- Files";
    public static string Extensions          { get; set; } = "- Extensions";
}
