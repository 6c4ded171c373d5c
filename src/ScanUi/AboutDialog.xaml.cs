/*
 * Builds the about window: a LicenseViewModel bound to the window handles its closing and backs a
 * CredentialsPanel set as content.
 */
using System.Windows;

namespace ScanUi;

public sealed partial class AboutDialog : BaseWindow
{
    public AboutDialog()
    {
        InitializeComponent();

        var context = new LicenseViewModel(this);
        Closing += context.OnWindowClosing;
        var content = new CredentialsPanel
        {
            DataContext = context
        };
        Content = content;
    }
}
