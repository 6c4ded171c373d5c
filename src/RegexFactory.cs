using System.Text.RegularExpressions;

/// <summary>
/// Makes the expressions that leave candidates out of a selection.
/// </summary>
public static class RegexFactory
{
    /// <summary>
    /// The pattern as an expression that ignores case.
    /// </summary>
    public static Regex Create(string pattern) => new(pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
}
