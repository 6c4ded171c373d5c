public sealed partial class ItemEditorViewModel : ViewModelBase
{
    private readonly Category currentCategory;
    private readonly bool isApplication;
    private readonly CategoryRepository repository;
    public ItemEditorViewModel(Category category, bool app)
    {
        currentCategory = category; isApplication = app;
        IconKey = "Icon"; TitleKey = "Application";
        // The view and commands are set up and entries loaded before the repository is created, so
        // these steps must not depend on it.
        InitializeView();
        InitializeCommands();
        LoadEntries();
        repository = new CategoryRepository(category, app);
    }
}
