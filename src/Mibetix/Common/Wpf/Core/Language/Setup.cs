namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Texts of the uninstall window. The default is "- " plus the property name, as in the other text classes.
/// </summary>
public static class Setup
{
    public static string Uninstall { get; set; } = "- Uninstall";
}
