/*
 * Main window: a DashboardViewModel handles its closing and backs a DashboardPanel, then the
 * window is passed to AppLifecycle.WatchMainWindow.
 */
using System.Windows;

namespace ScanUi;

public sealed partial class ScanWindow : BaseWindow
{
    public ScanWindow()
    {
        InitializeComponent();

        var context = new DashboardViewModel(this);
        Closing += context.OnWindowClosing;
        var content = new DashboardPanel
        {
            DataContext = context
        };
        Content = content;

        AppLifecycle.WatchMainWindow(this);
    }
}
