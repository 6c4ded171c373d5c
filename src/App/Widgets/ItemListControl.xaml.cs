using System.Windows.Controls;

namespace App.Widgets;

/// <summary>
/// The findings of one category of a scan; ScanResultsWindow shows it.
/// </summary>
public partial class ItemListControl : UserControl
{
    public ItemListControl() => InitializeComponent();
}
