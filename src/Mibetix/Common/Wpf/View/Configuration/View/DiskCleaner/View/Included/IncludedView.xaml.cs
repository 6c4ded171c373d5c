/*
 * Hosts the XAML layout for the included list; IncludedWindow sets its data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.View.Included
{
    public partial class IncludedView : UserControl
    {
        public IncludedView()
        {
            InitializeComponent();
        }
    }
}
