namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// The "Ago" entries come in singular and plural pairs, such as DayAgo and DaysAgo. Callers pick
/// one by count, so translators need both.
/// </summary>
public static class Time
{
	public static string Daily { get; set; } = ResourceLookup.GetString(2041967506);

	public static string DayAgo { get; set; } = ResourceLookup.GetString(2041967519);

	public static string DaysAgo { get; set; } = ResourceLookup.GetString(2041967537);

	public static string HoursAgo { get; set; } = ResourceLookup.GetString(2041967557);

	public static string MinutesAgo { get; set; } = ResourceLookup.GetString(2041967579);

	/// <summary>
	/// MomentAgo sits alongside MinutesAgo and HoursAgo as the phrase for very recent times.
	/// </summary>
	public static string MomentAgo { get; set; } = ResourceLookup.GetString(2041967603);

	public static string MonthAgo { get; set; } = ResourceLookup.GetString(2041967369);

	public static string Monthly { get; set; } = ResourceLookup.GetString(2041967387);

	public static string MonthsAgo { get; set; } = ResourceLookup.GetString(2041967401);

	public static string Today { get; set; } = ResourceLookup.GetString(2041967422);

	public static string Weekly { get; set; } = ResourceLookup.GetString(2041967432);

	public static string YearAgo { get; set; } = ResourceLookup.GetString(2041967446);

	public static string YearsAgo { get; set; } = ResourceLookup.GetString(2041967464);

	public static string Yesterday { get; set; } = ResourceLookup.GetString(2041967484);
}
