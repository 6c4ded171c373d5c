/*
 * Passes values from source to view unchanged; converting back throws NotSupportedException, so
 * the converter only serves one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ScanUi;

public sealed partial class OneWayConverter : IValueConverter
{
    /// <summary>
    /// The value goes to the view unchanged.
    /// </summary>
    public object Convert(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture
        ) =>
        value;

    public object ConvertBack(
        object value,
        Type targetType,
        object parameter,
        CultureInfo culture
        ) =>
        throw new NotSupportedException();
}
