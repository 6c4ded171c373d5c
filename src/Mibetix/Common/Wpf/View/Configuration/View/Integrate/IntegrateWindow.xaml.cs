/*
 * Hosts the integration settings: creates the view model with this window as owner, hooks up its
 * closing handler, and shows an IntegrateView bound to that model.
 */
namespace Mibetix.Common.Wpf.View.Configuration.View.Integrate
{
    /// <summary>
    /// Interaction logic for IntegrateWindow.xaml
    /// </summary>
    public partial class IntegrateWindow : BaseWindow
    {
        public IntegrateWindow() : base()
        {
            InitializeComponent();

            IntegrateModel vm = new(this);
            Closing += vm.OnWindowClosing;

            IntegrateView mainView = new()
            {
                DataContext = vm
            };

            Content = mainView;
        }
    }
}
