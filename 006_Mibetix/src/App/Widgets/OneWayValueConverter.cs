using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Widgets;

public sealed partial class OneWayValueConverter : IValueConverter
{
    /// <summary>
    /// Binding back to the source is not supported, so only one-way bindings are valid.
    /// </summary>
    public object? ConvertBack(
        object? value,
        Type _,
        object _0,
        CultureInfo _1) => throw new NotSupportedException();
}
