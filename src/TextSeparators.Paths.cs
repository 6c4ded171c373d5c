using System.IO;

public static partial class TextSeparators
{
    /// <summary>
    /// A path that is not blank and names a file or a folder that exists.
    /// </summary>
    public static bool PathExists(string? path) => !string.IsNullOrWhiteSpace(path) && (File.Exists(path) || Directory.Exists(path));
}
