using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner;

/// <summary>
/// Interaction logic for DiskCleanerView.xaml
/// </summary>
public partial class DiskCleanerView : UserControl
{
    /// <summary>
    /// Provides a new instance for the <see cref="DiskCleanerView" />
    /// </summary>
    public DiskCleanerView()
    {
        // The DataContext is set by the owning window, not here.
        InitializeComponent();
    }
}
