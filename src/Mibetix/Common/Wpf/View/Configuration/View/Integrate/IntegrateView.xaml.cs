/*
 * Code-behind for the control that shows the integration entries; it only loads the layout defined
 * in XAML.
 */
using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.Integrate
{
    /// <summary>
    /// Interaction logic for IntegrateView.xaml
    /// </summary>
    public partial class IntegrateView : UserControl
    {
        public IntegrateView()
        {
            InitializeComponent();
        }
    }
}
