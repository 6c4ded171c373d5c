/*
 * Code-behind for a user control that only loads its markup.
 */
using System.Windows.Controls;

namespace ScanUi;

public sealed partial class DashboardPanel : UserControl
{
    public DashboardPanel() =>
        InitializeComponent();
}
