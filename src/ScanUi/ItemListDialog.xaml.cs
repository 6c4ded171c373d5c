/*
 * Shows a list of scan data entities in a window whose ItemListViewModel gets the window and list
 * and handles its closing.
 */
using System.Collections.Generic;
using System.Windows;
using Mibetix.Common.Database.Entity;

namespace ScanUi;

public sealed partial class ItemListDialog : BaseWindow
{
    public ItemListDialog(List<ScanDataEntity> details)
    {
        InitializeComponent();

        var context = new ItemListViewModel(this, details);
        Closing += context.OnWindowClosing;
        var content = new ItemListView
        {
            DataContext = context
        };
        Content = content;
    }
}
