namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory
{
    using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.Entity;

    /// <inheritdoc />
    /// <summary>
    /// Interaction logic for DirectoryWindow.xaml
    /// </summary>
    public partial class DirectoryWindow : BaseWindow
    {
        #region Constructors

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryWindow" /> class.
        /// </summary>
        /// <param name="driveCleanerIncluded">The driveCleanerIncluded.</param>
        /// <param name="includedViewEntity">The included view entity.</param>
        public DirectoryWindow(DefaultNamedView driveCleanerIncluded, IncludedViewEntity includedViewEntity = null)
        {
            InitializeComponent();

            // A null includedViewEntity opens the dialog for a new folder; otherwise its fields
            // are prefilled for editing.
            var directoryModel = new DirectoryModel(windowOwner: this, driveCleanerIncluded, includedViewEntity);

            Content = new DirectoryView
            {
                DataContext = directoryModel
            };
        }

        #endregion
    }
}
