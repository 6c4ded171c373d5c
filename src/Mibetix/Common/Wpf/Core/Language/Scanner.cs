namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Texts of the scans. The default is "- " plus the property name, as in the other text classes.
/// </summary>
public static class Scanner
{
    public static string ScanResult { get; set; } = "- ScanResult";

    public static string ScanType { get; set; } = "- ScanType";

    public static string SelectedElementFailure { get; set; } = "- SelectedElementFailure";
}
