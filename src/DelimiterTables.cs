/// <summary>
/// Fixed separator tables set up once when the type initializes. Static initializers run in textual
/// order, so defaultDelimiter already holds its value when delimiters uses it as its second entry.
/// </summary>
public static class DelimiterTables
{
    private static readonly char[] addressSeparators = new char[5] { ' ', ';', ',', '"', '@' };
    private static readonly char[] argumentSeparators = new char[7] { '"', '/', '-', ' ', ',', ':', '=' };
    private static readonly string defaultDelimiter = StringLookup.Get(91626127);
    private static readonly string[] delimiters = new string[2]
    {
    StringLookup.Get(91626130),
    DelimiterTables.defaultDelimiter
    };
}
