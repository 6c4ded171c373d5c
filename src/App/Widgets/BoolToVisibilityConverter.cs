/*
 * Maps a bool to visibility inverted: true collapses, false shows, and non-bool values show;
 * converting back gives true for Collapsed or a non-Visibility value, false otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Widgets;

public sealed class BoolToVisibilityConverter : IValueConverter
{
    public object Convert(
        object? value,
        Type _,
        object _0,
        CultureInfo _1)
    {
        if (value is bool boolean)
            return boolean ? Visibility.Collapsed : Visibility.Visible;
        return Visibility.Visible;
    }

    public object ConvertBack(
        object? value,
        Type _,
        object _0,
        CultureInfo _1)
    {
        if (value is Visibility visibility) return visibility == Visibility.Collapsed;
        return true;
    }
}
