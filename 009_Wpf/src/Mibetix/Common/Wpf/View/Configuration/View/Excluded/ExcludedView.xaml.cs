using System.Windows;
using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded
{
    public partial class ExcludedView : UserControl
    {
        /// <summary>
        /// Layout only; ExcludedWindow supplies the view model.
        /// </summary>
        public ExcludedView()
        {
            InitializeComponent();
        }
    }
}
