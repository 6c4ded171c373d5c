using System.Windows.Controls;

namespace ScanUi;

public partial class SidebarPanel : UserControl
{
    public SidebarPanel() => InitializeComponent();
}
