namespace App.Widgets;

/// <summary>
/// The restore centre: the backups the repairs kept and the system restore points.
/// </summary>
public partial class RestoreCenterWindow : BaseWindow
{
    public RestoreCenterWindow()
    {
        InitializeComponent();
        Title = Mibetix.Common.Wpf.Core.Language.Utilities.RestoreCenter;
        var model = new BackupRestoreViewModel(this);
        Closing += model.OnWindowClosing;
        DataContext = model;
    }
}
