using System.Windows.Controls;

namespace ScanUi;

public sealed partial class ScrollPanel2 : UserControl
{
    /// <summary>
    /// The layout is defined entirely in XAML.
    /// </summary>
    public ScrollPanel2() =>
        InitializeComponent();
}
