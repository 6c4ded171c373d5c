using System.Windows.Controls;

namespace Mibetix.Common.Wpf.View.Configuration.View.Excluded;

/// <summary>
/// View user control that contains the visual experience of the excluded.
/// Allows managing excluded entities for applications, directories, and files.
/// </summary>

public partial class ExcludedView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExcludedView" /> class.
    /// </summary>

    public ExcludedView() => InitializeComponent();
}
