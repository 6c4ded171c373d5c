/*
 * Builds the model with this window as owner, routes the window's Closing event to the model's
 * validate-and-save handler, and shows a view bound to the model.
 */
using Mibetix.Common.Wpf.Core;

namespace Mibetix.Common.Wpf.View.Configuration.View.SystemRepair;

public partial class SystemRepairWindow : BaseWindow
{
    public SystemRepairWindow(bool isTaskMode)
    {
        InitializeComponent();
        var systemRepairModel = new SystemRepairModel(this, isTaskMode);
        Closing += systemRepairModel.OnWindowClosing;
        var systemRepairView = new SystemRepairView
        {
            DataContext = systemRepairModel
        };
        Content = systemRepairView;
    }
}
