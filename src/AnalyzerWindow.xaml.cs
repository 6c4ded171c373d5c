/// <summary>
/// The drive analyzer: what takes the space of the selected drive, by folder, file and extension.
/// Opened by the start switch as the program's main window.
/// </summary>
public partial class AnalyzerWindow : BaseWindow
{
    public AnalyzerWindow()
    {
        InitializeComponent();
        var model = new DriveAnalyzerViewModel(this);
        Closing += model.OnWindowClosing;
        DataContext = model;
        AppLifecycle.WatchMainWindow(this);
    }
}
