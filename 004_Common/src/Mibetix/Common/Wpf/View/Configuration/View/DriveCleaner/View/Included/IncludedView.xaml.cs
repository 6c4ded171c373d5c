using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included;

public partial class IncludedView : UserControl
{
    /// <summary>
    /// Loads the XAML markup, which creates the ListView field; it must run before that field is
    /// used.
    /// </summary>
    public IncludedView() => InitializeComponent();
}
