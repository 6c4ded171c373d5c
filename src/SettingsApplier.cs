using System.Globalization;
using Mibetix.Common.Wpf.Core.Configuration;

public static class SettingsApplier
{
    /// <summary>
    /// Makes the language of the settings the culture of the program's threads. An empty or unknown
    /// language leaves the cultures as they are.
    /// </summary>
    public static void ApplyCultures()
    {
        CultureInfo culture;
        try
        {
            culture = CultureInfo.GetCultureInfo(General.Language, predefinedOnly: true);
        }
        catch (CultureNotFoundException)
        {
            return;
        }

        if (string.IsNullOrEmpty(culture.Name)) return;
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
    }

    /// <summary>
    /// A licence of another type starts its expiry notices afresh: the date it was last shown goes
    /// back to its default.
    /// </summary>
    public static void ApplyLicenseType()
    {
        General.LastLicenseExpirationShown = DateFormatter.Format(DateTime.Now.AddYears(-1));
    }
}
