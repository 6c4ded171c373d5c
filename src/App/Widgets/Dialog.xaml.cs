using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;

namespace App.Widgets
{
    public sealed class MainWindow : BaseWindow
    {
        private bool contentLoaded;
        public MainWindow()
        {
            this.InitializeComponent();
            MainViewModel viewModel = new MainViewModel(this);
            this.Closing += new CancelEventHandler(viewModel.OnWindowClosing);
            ListPanel listPanel = new ListPanel();
            listPanel.DataContext = viewModel;
            this.Content = listPanel;
            AppLifecycle.WatchMainWindow(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
                return;
            this.contentLoaded = true;
            Uri resourceLocator = new Uri(StringLookup.Get(-1834256734), UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }
    }
}
