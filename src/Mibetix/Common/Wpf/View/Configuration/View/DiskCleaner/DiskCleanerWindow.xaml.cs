namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner;

/// <summary>
/// Interaction logic for DiskCleanerWindow.xaml
/// </summary>
public partial class DiskCleanerWindow : BaseWindow
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DiskCleanerWindow" /> class.
    /// Represents the <c>DiskCleanerWindow</c> window.
    /// </summary>
    public DiskCleanerWindow(bool isTaskMode)
    {
        InitializeComponent();
        // The model is created after InitializeComponent because its constructor sets this
        // window's Title.
        var model       = new DiskCleanerModel(this, isTaskMode);
        // The Closing handler may cancel the close and is the only place where settings are saved.
        Closing += model.OnWindowClosing;
        var view = new DiskCleanerView {DataContext = model};
        Content = view;
    }
}
