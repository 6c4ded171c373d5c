/*
 * Converts a bool to Visible or Collapsed for bindings, and back again. Anything unexpected maps
 * to Collapsed or false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace App.Widgets;

    public sealed class TrueToVisibleConverter : IValueConverter
    {
        public TrueToVisibleConverter()
        {
        }
        /// <summary>
        /// True gives Visible, while false, null or a non-bool gives Collapsed.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool flag)
            {
                return flag ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }

            return System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Only Visible gives true. Hidden, Collapsed and non-Visibility values give false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is System.Windows.Visibility visibility)
            {
                return visibility == System.Windows.Visibility.Visible;
            }

            return false;
        }
    }
