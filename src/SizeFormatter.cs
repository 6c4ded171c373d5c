using System.Globalization;

/// <summary>
/// Sizes as the windows show them.
/// </summary>
public static class SizeFormatter
{
    private static readonly string[] Units = ["B", "KB", "MB", "GB", "TB", "PB"];

    /// <summary>
    /// The size in the largest unit that keeps it at 1 or more (1024 to the next), with the given
    /// number of decimals, for example "1.5 MB" with one.
    /// </summary>
    public static string Format(long bytes, int decimals)
    {
        double size = bytes;
        int unit = 0;
        while (Math.Abs(size) >= 1024 && unit < Units.Length - 1)
        {
            size /= 1024;
            unit++;
        }

        return size.ToString("N" + decimals, CultureInfo.CurrentCulture) + " " + Units[unit];
    }
}
