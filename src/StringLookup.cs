using System.Globalization;

/// <summary>
/// Stand-in for the hidden-string lookup. It decodes nothing: every key comes back as its own
/// number in invariant text, so a hidden string stays hidden and still has a value to show.
/// </summary>
public static class StringLookup
{
    public static string Get(int key) => key.ToString(CultureInfo.InvariantCulture);
}
