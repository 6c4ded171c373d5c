using System.Globalization;

public static class DateFormatter
{
    /// <summary>
    /// The date and time as the user's culture writes them.
    /// </summary>
    public static string Format(DateTime dateTime) => dateTime.ToString(CultureInfo.CurrentCulture);
}
