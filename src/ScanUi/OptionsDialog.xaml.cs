using System.Windows;
using AppSession = ResourceNames;
using OptionsViewModel = ScanCategoryViewModel;

namespace ScanUi;

public sealed partial class OptionsDialog : BaseWindow
{
    public OptionsDialog(AppSession main, bool skip)
    {
        InitializeComponent();

        // The skip flag is passed through to the view model unchanged.
        var context = new OptionsViewModel(this, main, skip);
        Closing += context.OnWindowClosing;
        var content = new ListPanel
        {
            DataContext = context
        };
        Content = content;
    }
}
