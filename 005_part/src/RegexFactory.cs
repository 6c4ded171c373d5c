using System.Text.RegularExpressions;

/// <summary>
/// Makes the exclusion patterns of the selection lists; names and identities match in any case.
/// </summary>
internal static class RegexFactory
{
    public static Regex Create(string pattern) => new(pattern, RegexOptions.IgnoreCase);
}
