/// <summary>
/// Holds one private set of separators: space, semicolon, comma, quote and at-sign.
/// </summary>
public static class Delimiters
{
    private static readonly char[] Separators = new char[] { ' ', ';', ',', '"', '@' };
}
