/*
 * Picks an application-resource Style for a LicenseInfo: one key when ItemHelper.biu is false or
 * biv is true, another otherwise. Other values, or a resource that is not a Style, give null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Widgets;

public sealed class StyleSelectorConverter : IValueConverter
{
    public object? Convert(
        object? value,
        Type _,
        object _0,
        CultureInfo _1)
    {
        if (value is not LicenseInfo item) return null;
        if (!ItemHelper.biu(item) || ItemHelper.biv(item))
            return Application.Current.Resources[StringLookup.Get(-1834269935)] as Style;
        return Application.Current.Resources[StringLookup.Get(-1834269896)] as Style;
    }

    public object? ConvertBack(
        object? value,
        Type _,
        object _0,
        CultureInfo _1) => throw new NotSupportedException();
}
