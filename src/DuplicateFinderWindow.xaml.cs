/// <summary>
/// The duplicate finder's main window: the folders or drives to scan, the scan, and the results
/// window it opens.
/// </summary>
public partial class DuplicateFinderWindow : BaseWindow
{
    public DuplicateFinderWindow()
    {
        InitializeComponent();
        var model = new DuplicateFinderViewModel(this);
        Closing += model.OnWindowClosing;
        DataContext = model;
        AppLifecycle.WatchMainWindow(this);
    }
}
