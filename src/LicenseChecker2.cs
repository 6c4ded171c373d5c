/// <summary>
/// The one rule of a licence's validity, beside LicenseInfo.IsBelow (its tier).
/// </summary>
public static class LicenseChecker2
{
    /// <summary>
    /// A licence is valid when the server gave it an edition: Free, Basic, Professional or Premium.
    /// </summary>
    public static bool IsValid(LicenseInfo license) => license.eea() is LicenseState.Free or LicenseState.Basic or LicenseState.Professional or LicenseState.Premium;

    public static bool IsLicensed(LicenseInfo license) => IsValid(license);

    /// <summary>
    /// A valid licence past its expiration date; one with no date never expires, and a date that
    /// cannot be read counts as past.
    /// </summary>
    public static bool IsRestricted(LicenseInfo license) => IsValid(license) && !string.IsNullOrWhiteSpace(license.ExpirationDate) && DateTime.Now > license.chd();
}

/// <summary>
/// The licence rule under the names the licence views call it by.
/// </summary>
public static class ItemHelper
{
    public static bool biu(LicenseInfo license) => LicenseChecker2.IsValid(license);

    public static bool biv(LicenseInfo license) => LicenseChecker2.IsRestricted(license);
}

/// <summary>
/// The licence rule under the names the scan window's style converter calls it by.
/// </summary>
public static class LicenseValidator
{
    public static bool bjv(LicenseInfo license) => LicenseChecker2.IsValid(license);

    public static bool bjw(LicenseInfo license) => LicenseChecker2.IsRestricted(license);
}
