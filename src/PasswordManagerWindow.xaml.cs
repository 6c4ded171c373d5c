/// <summary>
/// The password manager: a database opened or created with its master password, its categories as
/// tabs and their entries.
/// </summary>
public partial class PasswordManagerWindow : BaseWindow
{
    public PasswordManagerWindow()
    {
        var model = new PasswordManagerViewModel(this);
        InitializeComponent();
        Title = Mibetix.Common.Wpf.Core.Language.Application.PasswordManager;
        Closing += model.OnWindowClosing;
        // The key of the open database is zeroed when the window goes.
        Closed += (_, _) => PasswordManagerViewModel.Store?.Dispose();
        DataContext = model;
        AppLifecycle.WatchMainWindow(this);
    }
}
