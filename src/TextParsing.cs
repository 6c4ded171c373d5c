/// <summary>
/// Static character sets and looked-up strings. Symbols is declared after VersionRegex, so static
/// initialization reads VersionRegex already set.
/// </summary>
public static class TextParsing
{
    private static readonly char[] TransformChars = [' ', ';', ',', '"', '@'];
    private static readonly char[] ExpressionFilter = ['"', '/', '-', ' ', ',', ':', '='];

    private static readonly string VersionRegex = StringLookup.Get(-1834236327);

    private static readonly string[] Symbols =
    [
        StringLookup.Get(-1834236332),
        VersionRegex
    ];
}
