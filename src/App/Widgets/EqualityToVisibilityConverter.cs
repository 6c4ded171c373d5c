/*
 * Shows an element only when the bound value, read as an int, equals the ConverterParameter; null
 * or unreadable input gives Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Widgets
{
    public sealed class EqualityToVisibilityConverter : IValueConverter
    {
        public EqualityToVisibilityConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return Visibility.Collapsed;
            int actual = (int)System.Convert.ChangeType(value, typeof(int));
            int expected;
            object result;
            // For an enum value the parameter may be a member name, case ignored, so "ready"
            // matches Status.Ready by its number; if that parse fails, an integer parameter such
            // as "2" is tried next.
            if (value.GetType().IsEnum && Enum.TryParse(value.GetType(), parameter.ToString(), true, out result))
            {
                expected = (int)result;
            }
            else
            {
                int result1;
                if (!int.TryParse(parameter.ToString(), out result1))
                    return Visibility.Collapsed;
                expected = result1;
            }
            return actual != expected ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Conversion back leaves the source unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
