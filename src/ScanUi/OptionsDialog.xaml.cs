/*
 * Window whose ScanCategoryViewModel gets the window, the resource names and the skip flag,
 * handles closing and backs a ListPanel.
 */
using System.Windows;

namespace ScanUi;

public sealed partial class OptionsDialog : BaseWindow
{
    public OptionsDialog(ResourceNames main, bool skip)
    {
        InitializeComponent();

        var context = new ScanCategoryViewModel(this, main, skip);
        Closing += context.OnWindowClosing;
        var content = new ListPanel
        {
            DataContext = context
        };
        Content = content;
    }
}
