/*
 * Hosts the system repair XAML content; the window sets its DataContext.
 */
using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.SystemRepair;

public partial class SystemRepairView : UserControl
{
    public SystemRepairView()
    {
        InitializeComponent();
    }
}
