using System.Security.Cryptography;

/// <summary>
/// Makes random passwords from the chosen sets of characters.
/// </summary>
public static class PasswordBuilder
{
    private const string Lowercase = "abcdefghijklmnopqrstuvwxyz";
    private const string Uppercase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private const string Numbers = "0123456789";

    /// <summary>
    /// A password of the length, each character drawn at random from the sets chosen and the
    /// symbols given; no set or no length gives an empty one.
    /// </summary>
    public static string Build(int length, bool lowercase, bool uppercase, bool numbers, string? symbols)
    {
        string characters = (lowercase ? Lowercase : string.Empty) + (uppercase ? Uppercase : string.Empty) + (numbers ? Numbers : string.Empty) + symbols;
        return length <= 0 || characters.Length == 0 ? string.Empty : new string(RandomNumberGenerator.GetItems<char>(characters, length));
    }
}
