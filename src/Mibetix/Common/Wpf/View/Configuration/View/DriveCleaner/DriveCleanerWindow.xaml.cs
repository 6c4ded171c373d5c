/*
 * Window that builds a DriveCleanerModel for the given mode and hooks the model's OnWindowClosing
 * to Closing, so the model can save or cancel the close. It then shows a DriveCleanerView bound to
 * that model.
 */
using System.Diagnostics.CodeAnalysis;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner;

[SuppressMessage(category: "Style", checkId: "IDE1006:Naming Styles", Justification="Naming Styles")]
public partial class DriveCleanerWindow : BaseWindow
{
    public DriveCleanerWindow(bool isTaskMode)
    {
        InitializeComponent();

        var driveCleanerModel = new DriveCleanerModel(this, isTaskMode);

        Closing += driveCleanerModel.OnWindowClosing;

        var driveCleanerView = new DriveCleanerView
        {
            DataContext = driveCleanerModel
        };

        Content = driveCleanerView;
    }
}
