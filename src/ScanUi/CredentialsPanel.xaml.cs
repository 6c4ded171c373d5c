using System.Windows.Controls;

namespace ScanUi;

/// <summary>
/// About: the product, its version and copyright, and the licence with the button that changes it.
/// </summary>
public sealed partial class CredentialsPanel : UserControl
{
    public CredentialsPanel() => InitializeComponent();
}
