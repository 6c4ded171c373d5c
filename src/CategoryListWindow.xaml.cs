/// <summary>
/// The categories of the open password database: added, renamed and deleted with their entries.
/// </summary>
public partial class CategoryListWindow : BaseWindow
{
    public CategoryListWindow()
    {
        var model = new CategoryListViewModel(this);
        InitializeComponent();
        Title = Mibetix.Common.Wpf.Core.Language.PasswordManager.ManageCategories;
        Closing += model.OnWindowClosing;
        DataContext = model;
    }
}
