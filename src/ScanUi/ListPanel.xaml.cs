using System.Windows.Controls;

namespace ScanUi;

/// <summary>
/// The categories of a scan's findings, grouped by section; the options dialog shows it.
/// </summary>
public sealed partial class ListPanel : UserControl
{
    public ListPanel() => InitializeComponent();
}
