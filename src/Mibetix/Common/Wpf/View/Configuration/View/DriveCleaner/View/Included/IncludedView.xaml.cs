namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included
{
    using System.Windows.Controls;

    /// <inheritdoc />
    /// <summary>
    /// Interaction logic for IncludedView.xaml
    /// </summary>
    public partial class IncludedView : UserControl
    {
        #region Constructors

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="IncludedView" /> class.
        /// </summary>
        public IncludedView() => InitializeComponent();

        #endregion
    }
}
