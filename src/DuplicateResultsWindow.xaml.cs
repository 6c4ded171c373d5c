/// <summary>
/// The duplicate finder's results: the groups of equal files of the last scan, by media family.
/// </summary>
public partial class DuplicateResultsWindow : BaseWindow
{
    public DuplicateResultsWindow()
    {
        InitializeComponent();
        var model = new DuplicateResultsViewModel(this);
        Closing += model.OnWindowClosing;
        DataContext = model;
    }
}
