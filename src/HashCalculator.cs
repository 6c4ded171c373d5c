using System.Security.Cryptography;
using System.Text;

public static class HashCalculator
{
    /// <summary>
    /// SHA-256 of the text's UTF-8 bytes, as hex.
    /// </summary>
    public static string ComputeHash(string text) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
}
