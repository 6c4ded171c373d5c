/*
 * A pass-through converter for one-way use: ConvertBack throws NotSupportedException, so it fits
 * only bindings that never update the source.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Widgets;

public sealed partial class OneWayValueConverter : IValueConverter
{
    /// <summary>
    /// The value goes to the view unchanged.
    /// </summary>
    public object? Convert(
        object? value,
        Type _,
        object _0,
        CultureInfo _1) => value;

    public object? ConvertBack(
        object? value,
        Type _,
        object _0,
        CultureInfo _1) => throw new NotSupportedException();
}
