using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Mibetix.Common.Wpf;

/// <summary>{wpf:BoolVisibilityConverter}: true is Visible, otherwise Collapsed.</summary>
public sealed class BoolVisibilityConverter : MarkupExtension
{
    public override object ProvideValue(IServiceProvider serviceProvider) => new App.Widgets.TrueToVisibleConverter();
}

/// <summary>{wpf:BoolReverseConverter}: negates a bool.</summary>
public sealed class BoolReverseConverter : MarkupExtension
{
    public override object ProvideValue(IServiceProvider serviceProvider) => new App.Widgets.BoolInverseConverter();
}

/// <summary>True when the value's name equals the ConverterParameter; back, true gives that enum value.</summary>
public class EnumToBoolConverter : MarkupExtension, IValueConverter
{
    public override object ProvideValue(IServiceProvider serviceProvider) => this;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value?.ToString() == parameter as string;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is true ? Enum.Parse(targetType, (string)parameter) : Binding.DoNothing;
}

public sealed class SimpleBackupToBoolConverter : EnumToBoolConverter
{
}

/// <summary>
/// A double value times Factor; any other value gives the primary screen's width or height
/// (Value "WIDTH" or "HEIGHT") times Factor.
/// </summary>
public sealed class ProportionConverter : IValueConverter
{
    public string Value { get; set; }

    public double Factor { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is double number
            ? number * Factor
            : (Value == "WIDTH" ? SystemParameters.PrimaryScreenWidth : SystemParameters.PrimaryScreenHeight) * Factor;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
}
