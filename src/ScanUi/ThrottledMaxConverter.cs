/*
 * Turns a measured width and a name into a width for layout, keeping one running maximum shared by
 * every name. The first two conversions for a name pad a width that differs from the maximum by
 * 10; later ones return only the maximum. The multi-value form takes width and name from the bound
 * values, and the single form takes them from value and parameter.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ScanUi;

public sealed class ThrottledMaxConverter : IValueConverter, IMultiValueConverter
{
    /// <summary>
    /// Only grows: every result is at least as large as any width returned before.
    /// </summary>
    private double             maxWidth;
    /// <summary>
    /// Calls seen per name, compared ignoring case; the count stops rising at 2.
    /// </summary>
    private readonly ConcurrentDictionary<string, int> counts = new(StringComparer.OrdinalIgnoreCase);
    private readonly double            increment = 10d;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length >= 2 &&
            (values[0] is double || values[0] is int) &&
            values[1] is string           name)
        {
            double                 actualWidth = System.Convert.ToDouble(values[0]);
            return Resolve(actualWidth, name);
        }

        // Unusable input passes through as the first value, or is ignored when there are no
        // values.
        return values.Length == 0
            ? Binding.DoNothing
            : values[0];
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if ((value is double || value is int) &&
            parameter is string name)
        {
            double actualWidth = System.Convert.ToDouble(value);
            return Resolve(actualWidth, name);
        }

        return value;
    }

    private double Resolve(double actualWidth, string name)
    {
        // Example with maxWidth 0: name A at 100 is added and returns 110; A at 110 equals the
        // maximum and returns 110; A at 130 has count 2 and returns 130 unpadded.
        int count = 0;
        if (!counts.TryAdd(name, count) &&
            counts.TryGetValue(name, out int current))
        {
            count = current;
            if (count >= 2)
            {
                return maxWidth = Math.Max(maxWidth, actualWidth);
            }
        }

        counts[name] = ++count;

        return FinalizeResult(actualWidth);
    }

    private double FinalizeResult(double actualWidth)
    {
        if (actualWidth == maxWidth)
        {
            return maxWidth;
        }

        actualWidth += increment;
        return maxWidth = Math.Max(maxWidth, actualWidth);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        value;
}
