using System;
using System.Windows.Data;

namespace App.Widgets
{
    /// <summary>
    /// Inverts a bool value; values that are not bool give false.
    /// </summary>
    public sealed class BoolInverseConverter : IValueConverter
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolInverseConverter"/> class.
        /// </summary>
        public BoolInverseConverter()
        {
        }

        #endregion Constructors and Destructors

        #region Interface Implementations

        #region IValueConverter

        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-bool value converts to false, not to the negation of a default.
            if (value is bool response)
            {
                return !response;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-bool value converts back to true, the opposite of Convert's fallback; keep the
            // two asymmetric cases in mind when binding TwoWay.
            if (value is bool response)
            {
                return !response;
            }
            else
            {
                return true;
            }
        }

        #endregion IValueConverter

        #endregion Interface Implementations
    }
}
