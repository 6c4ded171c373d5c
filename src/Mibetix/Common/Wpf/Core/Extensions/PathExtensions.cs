namespace Mibetix.Common.Wpf.Core.Extensions;

/// <summary>
/// Paths as the cleaner's rules keep and show them.
/// </summary>
public static class PathExtensions
{
    /// <summary>
    /// A full path with its variables expanded and no separator at its end, except for a root.
    /// </summary>
    public static string NormalizePath(this string path)
    {
        string fullPath = DictionaryExtensions.RemakeFullPath(path);
        string trimmed = fullPath.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
        return trimmed.Length == 0 || trimmed.EndsWith(System.IO.Path.VolumeSeparatorChar) ? fullPath : trimmed;
    }

    /// <summary>
    /// Drops the invisible format and control characters that a pasted or picked path may carry.
    /// </summary>
    public static string CleanUnicodeCharacters(this string text) =>
        string.Concat(text.Where(character => char.GetUnicodeCategory(character) is not (System.Globalization.UnicodeCategory.Format or System.Globalization.UnicodeCategory.Control)));
}
