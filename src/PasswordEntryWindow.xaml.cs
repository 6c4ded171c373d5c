using Mibetix.Common.Database.Entity;

/// <summary>
/// The entry editor, read-only to show an entry.
/// </summary>
public partial class PasswordEntryWindow : BaseWindow
{
    private readonly PasswordEntryViewModel model;

    public PasswordEntryWindow(PasswordManagerEntity entry, bool isReadOnly)
    {
        model = new PasswordEntryViewModel(this, entry, isReadOnly);
        InitializeComponent();
        Title = Mibetix.Common.Wpf.Core.Language.PasswordManager.Credentials;
        Closing += model.OnWindowClosing;
        DataContext = model;
    }

    /// <summary>
    /// The entry the editor saved; null when it was closed without saving.
    /// </summary>
    public PasswordManagerEntity? Entry => model.Entry;
}
