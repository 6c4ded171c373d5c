using Mibetix.Common.Wpf.Core.Configuration;

namespace Mibetix.DuplicateFinder.Window.Commercial.Subscription;

/// <summary>
/// The licence window: e-mail and serial number to activate, and the product's web pages.
/// </summary>
public partial class SubscriptionWindow : BaseWindow
{
    public SubscriptionWindow()
    {
        InitializeComponent();
        var model = new LicenseActivationViewModel(this);
        Closing += model.OnWindowClosing;
        DataContext = model;
    }

    /// <summary>
    /// Opens the donation page.
    /// </summary>
    public static void DonateNow(object parameter) => ProcessLauncher.Open(Global.DonateUrl);

    /// <summary>
    /// Opens the product's web page, where an account is made.
    /// </summary>
    public static void CreateAccountOnWeb(object parameter) => ProcessLauncher.Open(Global.WebUrl);
}
