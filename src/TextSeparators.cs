public static partial class TextSeparators
{
    private static readonly char[] WordSeparators = [' ', ';', ',', '"', '@'];

    /// <summary>
    /// Shares the quote, space and comma with WordSeparators.
    /// </summary>
    private static readonly char[] PathSeparators = ['"', '/', '-', ' ', ',', ':', '='];

    private static readonly string EnvironmentVariableSeparator = "%";

    /// <summary>
    /// Holds a string from ResourceLookup first, then the same "%" as EnvironmentVariableSeparator.
    /// </summary>
    private static readonly string[] EnvironmentVariableMarkers = [ResourceLookup.GetString(-107563120), EnvironmentVariableSeparator];
}
