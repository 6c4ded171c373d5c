/*
 * Code-behind that only loads the control's XAML; DriveCleanerWindow creates it and sets the model
 * as its DataContext.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner;

[SuppressMessage(category: "Style", checkId: "IDE1006:Naming Styles", Justification="Naming Styles")]
public partial class DriveCleanerView : UserControl
{
    public DriveCleanerView()
    {
        InitializeComponent();
    }
}
