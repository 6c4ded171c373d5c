/// <summary>
/// Text helpers of the file search.
/// </summary>
public static partial class StringCaches
{
    /// <summary>
    /// The regular expression of a file mask such as "*.log;*.tmp": '*' any text, '?' one character,
    /// masks split on ';' and ',', matched whole and case-insensitively. No mask gives null.
    /// </summary>
    public static System.Text.RegularExpressions.Regex? MaskToRegex(string? mask)
    {
        if (string.IsNullOrWhiteSpace(mask)) return null;
        var patterns = mask.Split([';', ','], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(part => System.Text.RegularExpressions.Regex.Escape(part).Replace(@"\*", ".*").Replace(@"\?", "."));
        return new System.Text.RegularExpressions.Regex("^(?:" + string.Join("|", patterns) + ")$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
    }
}
