/*
 * Code-behind whose constructor only loads the control's XAML markup.
 */
using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.RegistryCleaner;

public partial class RegistryCleanerView : UserControl
{
    public RegistryCleanerView() => InitializeComponent();
}
