namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded
{
    public partial class ExcludedWindow : BaseWindow
    {
        /// <summary>
        /// The view model receives this window as owner and listens to Closing to release its
        /// repository.
        /// </summary>
        public ExcludedWindow()
        {
            InitializeComponent();
            ExcludedModel viewModel = new(this);
            Closing += viewModel.OnWindowClosing;
            ExcludedView userControl = new()
            {
                DataContext = viewModel
            };
            Content = userControl;
        }
    }
}
