/*
 * Holds general settings as static properties with defaults. The three date strings are made by
 * DateFormatter when the class is first used: the update check from the current time, and both
 * last-shown dates from one year earlier.
 */
using System;

#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
public static class General
{
    public static string Language { get; set; } = string.Empty;
    public static bool IsBackupEnabled { get; set; } = true;
    public static bool ShowDesktopNotifications { get; set; } = true;
    public static string LastUpdateCheck { get; set; } = DateFormatter.Format(DateTime.Now);
    public static string LastDonationShown { get; set; } = DateFormatter.Format(DateTime.Now.AddYears(-1));
    public static string LastLicenseExpirationShown { get; set; } = DateFormatter.Format(DateTime.Now.AddYears(-1));
}
}
