public sealed partial class ItemEditorViewModel : CheckableViewEntity
{
    private readonly ResourceNames currentCategory;
    private readonly bool isApplication;
    private readonly ScanController repository;
    public ItemEditorViewModel(ResourceNames category, bool app)
    {
        currentCategory = category; isApplication = app;
        IconKey = "Icon"; TitleKey = "Application";
        // The view and commands are set up and entries loaded before the repository is created, so
        // these steps must not depend on it.
        InitializeView();
        InitializeCommands();
        LoadEntries();
        repository = new ScanController(category, app);
    }

    /// <summary>
    /// The keys of the editor's icon and title.
    /// </summary>
    public string IconKey { get; private set; }

    public string TitleKey { get; private set; }

    /// <summary>
    /// The editor has no view, commands or entries of its own to set up; the three steps run
    /// before the repository exists and leave it alone.
    /// </summary>
    private void InitializeView() { }

    private void InitializeCommands() { }

    private void LoadEntries() { }
}
