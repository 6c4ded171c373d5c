using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.View.Directory;

public partial class DirectoryView : UserControl
{
    /// <summary>
    /// Loads the XAML markup; the panel declares no child elements yet.
    /// </summary>
    public DirectoryView() => InitializeComponent();
}
