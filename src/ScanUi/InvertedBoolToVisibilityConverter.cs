/*
 * Converts for WPF bindings: a bound true hides the element as Collapsed, and anything else leaves
 * it Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ScanUi;

/// <summary>
/// Inverted mapping: true gives Collapsed. A false or non-bool value gives Visible.
/// </summary>
public sealed class InvertedBoolToVisibilityConverter : IValueConverter
{
    public object Convert(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture) =>
        value is bool boolean
        ? boolean
            ? Visibility.Collapsed
            : Visibility.Visible
        : Visibility.Visible;

    /// <summary>
    /// Collapsed gives true and Visible or Hidden give false. A value that is no Visibility at all,
    /// such as null, gives true.
    /// </summary>
    public object ConvertBack(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture) =>
        value is Visibility visibility
        ? visibility == Visibility.Collapsed
        : true;
}
