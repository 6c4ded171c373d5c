namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Licence texts. The default is "- " plus the property name, as in the other text classes.
/// </summary>
public static class License
{
    public static string Checking { get; set; } = "- Checking";

    public static string None { get; set; } = "- None";
}
