namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Credits for the person who translated the current language, taken from the same resources as the
/// rest of the text.
/// </summary>
public static class Translator
{
	public static string Name { get; set; } = ResourceLookup.GetString(2041932686);

	public static string Email { get; set; } = ResourceLookup.GetString(2041920275);
}
