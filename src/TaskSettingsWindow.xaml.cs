/// <summary>
/// The configuration window: language, notifications, integration, exclusions and the program's
/// scheduled tasks. Its model saves them when it closes.
/// </summary>
public partial class TaskSettingsWindow : BaseWindow
{
    public TaskSettingsWindow()
    {
        InitializeComponent();
        var model = new TaskSettingsViewModel(this);
        Closing += model.OnWindowClosing;
        DataContext = model;
    }
}
