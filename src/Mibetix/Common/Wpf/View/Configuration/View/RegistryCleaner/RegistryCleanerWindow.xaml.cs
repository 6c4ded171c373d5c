/*
 * Builds the registry cleaner window and hosts a view bound to a model that is given the window
 * and the task-mode flag.
 */
using Mibetix.Common.Wpf.View.Configuration.View.RegistryCleaner;
using System.Windows;

namespace Mibetix.Common.Wpf.View.Configuration.View.RegistryCleaner
{
    public partial class RegistryCleanerWindow : BaseWindow
    {
        public RegistryCleanerWindow(bool isTaskMode)
        {
            InitializeComponent();

            var model = new RegistryCleanerModel(this, isTaskMode);

            // The model receives every close request of this window through this handler.
            Closing += model.OnWindowClosing;
            var control = new RegistryCleanerView { DataContext = model};

            Content = control;
        }
    }
}
