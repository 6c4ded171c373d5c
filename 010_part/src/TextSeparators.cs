public static partial class TextSeparators
{
    /// <summary>
    /// The at-sign is one of the characters that split words.
    /// </summary>
    private static readonly char[] _WordSeparators = [' ', ';', ',', '"', '@'];

    private static readonly char[] _ValueSeparators = ['"', '/', '-', ' ', ',', ':', '='];

    /// <summary>
    /// Must be declared before _Prefixes, because static initialisers run in the order they appear
    /// in the text.
    /// </summary>
    private static readonly string _Prefix = ResourceStrings.GetString(-1949206922);

    private static readonly string[] _Prefixes =
    [
        ResourceStrings.GetString(-1949206919),
        _Prefix
    ];
}
