/// <summary>
/// The password generator: the sets of characters and the length, a password made from them.
/// </summary>
public partial class PasswordGeneratorWindow : BaseWindow
{
    public PasswordGeneratorWindow()
    {
        var model = new PasswordGeneratorViewModel(this);
        InitializeComponent();
        Title = Mibetix.Common.Wpf.Core.Language.PasswordManager.GeneratePassword;
        Closing += model.OnWindowClosing;
        DataContext = model;
    }
}
