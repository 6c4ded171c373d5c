namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Each language name is its own resource entry, so it can be shown translated into the current
/// interface language. Adding a language means adding both a key and a property here.
/// </summary>
public static class Translation
{
	public static string Bengali { get; set; } = ResourceLookup.GetString(2041966727);

	public static string Chinese { get; set; } = ResourceLookup.GetString(2041966741);

	public static string Dutch { get; set; } = ResourceLookup.GetString(2041966753);

	public static string English { get; set; } = ResourceLookup.GetString(2041966768);

	public static string French { get; set; } = ResourceLookup.GetString(2041966781);

	public static string German { get; set; } = ResourceLookup.GetString(2041966795);

	public static string Hungarian { get; set; } = ResourceLookup.GetString(2041966808);

	public static string Hindi { get; set; } = ResourceLookup.GetString(2041966822);

	public static string Italian { get; set; } = ResourceLookup.GetString(2041966834);

	public static string Japanese { get; set; } = ResourceLookup.GetString(2041966593);

	public static string Korean { get; set; } = ResourceLookup.GetString(2041966607);

	public static string Polish { get; set; } = ResourceLookup.GetString(2041966621);

	public static string Portuguese { get; set; } = ResourceLookup.GetString(2041966634);

	public static string Russian { get; set; } = ResourceLookup.GetString(2041966650);

	public static string Spanish { get; set; } = ResourceLookup.GetString(2041966661);

	public static string Turkish { get; set; } = ResourceLookup.GetString(2041966675);
}
