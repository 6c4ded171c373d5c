/*
 * Code-behind for a user control that only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace ScanUi;

public sealed partial class ItemListView : UserControl
{
    public ItemListView() =>
        InitializeComponent();
}
