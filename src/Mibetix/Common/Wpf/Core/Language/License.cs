namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Licence texts. The default is "- " plus the property name, as in the other text classes.
/// </summary>
public static class License
{
    public static string Checking { get; set; } = "- Checking";

    public static string None { get; set; } = "- None";

    public static string Free { get; set; } = "- Free";

    public static string Basic { get; set; } = "- Basic";

    public static string Professional { get; set; } = "- Professional";

    public static string Premium { get; set; } = "- Premium";

    public static string Banned { get; set; } = "- Banned";

    public static string ValidationPending { get; set; } = "- ValidationPending";

    /// <summary>
    /// {0} is the licence's expiration date.
    /// </summary>
    public static string Validated { get; set; } = "- Validated {0}";
}
