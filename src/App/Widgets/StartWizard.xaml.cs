using System;
using System.Windows;
using System.Windows.Data;

namespace App.Widgets
{
    /// <summary>
    /// Lógica de interacción para la ventana de diálogo.
    /// </summary>
    public sealed partial class DialogWindow : BaseWindow
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogWindow"/> class.
        /// </summary>
        public DialogWindow()
        {
            this.InitializeComponent();
            LicenseViewModel viewModel = new LicenseViewModel(this);
            // Hooks the controller into closing before the view is attached, so the handler is in
            // place for any close request from this point on.
            this.Closing += viewModel.OnWindowClosing;
            ScanUi.CredentialsPanel view = new ScanUi.CredentialsPanel();
            // The view gets the controller as DataContext before it becomes the window content, so
            // its bindings resolve as soon as it is shown.
            view.DataContext = viewModel;
            this.Content = view;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Converts a license to its validation message.
    /// </summary>
    public sealed class LicenseValidationConverter : IValueConverter
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseValidationConverter"/> class.
        /// </summary>
        public LicenseValidationConverter()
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
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a LicenseInfo, including null, falls through and returns null.
            if (value is LicenseInfo license)
            {
                // Validation counts as pending when biu is false or biv is true; the validated
                // date is shown only when biu is true and biv is false.
                if (!ItemHelper.biu(license) || ItemHelper.biv(license))
                {
                    return Mibetix.Common.Wpf.Core.Language.License.ValidationPending;
                }
                else
                {
                    // The date comes from chd() and is formatted with ToShortDateString, which
                    // uses the current thread culture rather than the culture parameter.
                    return string.Format(Mibetix.Common.Wpf.Core.Language.License.Validated, license.chd().ToShortDateString());
                }
            }

            return null;
        }

        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is a one-way converter; a TwoWay binding that writes back will throw here.
            throw new NotImplementedException();
        }

        #endregion IValueConverter

        #endregion Interface Implementations
    }
    /// <summary>
    /// Converts a resource key to the style it names.
    /// </summary>
    public sealed class StyleResourceConverter : IValueConverter
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleResourceConverter"/> class.
        /// </summary>
        public StyleResourceConverter()
        {
        }

        #endregion Constructors

        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The lookup covers only application-level resources, so styles held in window or
            // control resources are not found, and a missing key or a non-Style resource gives
            // null.
            if (value is string styleName)
                return Application.Current.Resources[styleName] as Style;
            else
                return null;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is a one-way converter, so any attempt to convert back throws.
            throw new NotImplementedException();
        }

        #endregion IValueConverter Members
    }

    /// <summary>
    /// Converts a license to the text of its state.
    /// </summary>
    public sealed class LicenseStateTextConverter : IValueConverter
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseStateTextConverter"/> class.
        /// </summary>
        public LicenseStateTextConverter()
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
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a LicenseInfo, including null, returns null.
            if (value is LicenseInfo license)
            {
                // States that are not listed here, including any added to LicenseState later, show
                // the same text as None.
                return license.eea() switch
                {
                    LicenseState.Checking => Mibetix.Common.Wpf.Core.Language.License.Checking,
                    LicenseState.None => Mibetix.Common.Wpf.Core.Language.License.None,
                    LicenseState.Free => Mibetix.Common.Wpf.Core.Language.License.Free,
                    LicenseState.Basic => Mibetix.Common.Wpf.Core.Language.License.Basic,
                    LicenseState.Professional => Mibetix.Common.Wpf.Core.Language.License.Professional,
                    LicenseState.Premium => Mibetix.Common.Wpf.Core.Language.License.Premium,
                    LicenseState.Banned => Mibetix.Common.Wpf.Core.Language.License.Banned,
                    _ => Mibetix.Common.Wpf.Core.Language.License.None,
                };
            }

            return null;
        }

        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is a one-way converter, so any attempt to convert back throws.
            throw new NotImplementedException();
        }

        #endregion IValueConverter

        #endregion Interface Implementations
    }

    /// <summary>
    /// Computes the offset that centres an element inside its container.
    /// </summary>
    public sealed class CenteringOffsetConverter : IMultiValueConverter
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CenteringOffsetConverter"/> class.
        /// </summary>
        public CenteringOffsetConverter()
        {
        }

        #endregion Constructors and Destructors

        #region Interface Implementations

        #region IMultiValueConverter

        /// <summary>
        /// Converts the container width and the element width to the centering offset.
        /// </summary>
        /// <param name="values">The container width and the element width.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Half of the difference between the two widths.</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A binding with fewer than two values gives an offset of 0 instead of throwing an
            // index error.
            if (values.Length < 2)
                return (double)0;

            // Both widths must already be boxed doubles; values such as UnsetValue or ints fall
            // through to 0.
            if (values[0] is double widthAll)
            {
                if (values[1] is double widthNotCanvas)
                {
                    // A zero or negative element width, for example before layout has measured it,
                    // gives 0 so the element is not shifted by half the container width.
                    if (widthNotCanvas > 0)
                    {
                        // For example, a container of 300 and an element of 100 give 100. An
                        // element wider than its container gives a negative offset.
                        return (widthAll - widthNotCanvas) / 2d;
                    }
                }
            }

            return (double)0;
        }

        /// <summary>
        /// Converts the offset back.
        /// </summary>
        /// <param name="value">The offset.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The source values.</returns>
        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is a one-way converter, so any attempt to convert back throws.
            throw new NotImplementedException();
        }

        #endregion IMultiValueConverter

        #endregion Interface Implementations
    }
}
