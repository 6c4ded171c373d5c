namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory
{
    using System.Windows.Controls;

    /// <inheritdoc />
    /// <summary>
    /// Interaction logic for DirectoryView.xaml
    /// </summary>
    public partial class DirectoryView : UserControl
    {
        #region Constructors

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryView" /> class.
        /// </summary>
        public DirectoryView() => InitializeComponent();

        #endregion
    }
}
