/*
 * Builds the model with this window as its owner and hooks Closing so the model sets DialogResult
 * and cleans up, then shows IncludedView bound to the model.
 */
namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.View.Included
{
    public partial class IncludedWindow : BaseWindow
    {
        public IncludedWindow()
        {
            InitializeComponent();
            IncludedModel viewModel = new(this);
            Closing += viewModel.OnWindowClosing;
            IncludedView userControl = new()
            {
                DataContext = viewModel
            };
            Content = userControl;
        }
    }
}
