namespace Mibetix.Common.Wpf.View.Configuration.View.Maintenance;

/// <summary>
/// The maintenance scan-type window; its model saves the choice when it closes.
/// </summary>
public partial class MaintenanceWindow : BaseWindow
{
    public MaintenanceWindow(bool isTaskMode)
    {
        InitializeComponent();
        var model = new MaintenanceModel(this, isTaskMode);
        Closing += model.OnWindowClosing;
        Content = new MaintenanceView { DataContext = model };
    }
}
