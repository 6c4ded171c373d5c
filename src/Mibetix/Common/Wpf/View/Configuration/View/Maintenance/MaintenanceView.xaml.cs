/*
 * Code-behind whose constructor only loads the control's XAML markup.
 */
using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.Maintenance;

public partial class MaintenanceView : UserControl
{
    public MaintenanceView() => InitializeComponent();
}
