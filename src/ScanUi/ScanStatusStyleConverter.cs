/*
 * Picks a list view style from application resources for a LicenseInfo value; any other value
 * yields null, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ScanUi;

public sealed class ScanStatusStyleConverter : IValueConverter
{
    /// <summary>
    /// The header style is chosen when LicenseValidator.bjv returns false or bjw returns true,
    /// otherwise the progress bar style; a missing key or a non-Style entry gives null.
    /// </summary>
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value as LicenseInfo is {} license
            ? !LicenseValidator.bjv(license) || LicenseValidator.bjw(license)
                ? Application.Current.Resources["WindowListViewStyleProgressBarHeader"] as Style
                : Application.Current.Resources["WindowListViewStyleProgressBar"] as Style
            : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new System.NotSupportedException();
}
