namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included
{
    /// <inheritdoc />
    /// <summary>
    /// Interaction logic for IncludedWindow.xaml
    /// </summary>
    public partial class IncludedWindow : BaseWindow
    {
        #region Constructors

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="IncludedWindow" /> class.
        /// </summary>
        public IncludedWindow()
        {
            InitializeComponent();

            // The model receives this window as owner so it can set DialogResult and close it; the
            // Closing hook lets it dispose its data source.
            var includedModel = new IncludedModel(windowOwner: this);

            Closing += includedModel.OnWindowClosing;
            Content = new IncludedView
            {
                DataContext = includedModel
            };
        }

        #endregion
    }
}
