using System.Windows;
using StartupViewModel = UpdateDialogViewModel;
using ToolbarPanel = App.Widgets.ContentPanel2;

namespace ScanUi;

public sealed partial class StartupWindow : BaseWindow
{
    public StartupWindow()
    {
        InitializeComponent();
        // Starts hidden. The view model decides when the window is shown.
        Visibility = Visibility.Collapsed;

        var context = new StartupViewModel(this);
        Closing += context.OnWindowClosing;
        var content = new ToolbarPanel
        {
            DataContext = context
        };
        Content = content;
    }
}
