/*
 * Startup window collapsed from construction, whose UpdateDialogViewModel handles its closing and
 * backs an UpdatePanel set as content.
 */
using System.Windows;
using App.Widgets;

namespace ScanUi;

public sealed partial class StartupWindow : BaseWindow
{
    public StartupWindow()
    {
        InitializeComponent();
        Visibility = Visibility.Collapsed;

        var context = new UpdateDialogViewModel(this);
        Closing += context.OnWindowClosing;
        var content = new UpdatePanel
        {
            DataContext = context
        };
        Content = content;
    }
}
