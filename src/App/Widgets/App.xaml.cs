namespace App.Widgets
{
    using System.Windows;

    
    /// <summary>
    /// Main checks the startup gate before creating the application. OnStartup runs these calls
    /// after the base startup and before any later setup.
    /// </summary>
    public sealed class MainApplication : System.Windows.Application
    {
        private bool _contentLoaded;

        public MainApplication()
        {
        }
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // These calls, and the one given the command-line arguments, run before the
            // configuration and language managers load.
            ExcludedNames.CreateDataFolder();
            ExcludedNames.LeaveExcludedWorkingDirectory();
            CleanerSettings.ReadCommandLine(e.Args);

            Mibetix.Common.Wpf.Core.Configuration.Manager.Load();
            // Language loads after configuration, in this fixed order.
            Mibetix.Common.Wpf.Core.Language.Manager.Load();
            // The saved culture holds from the start.
            Mibetix.Common.Wpf.Core.Configuration.Manager.Apply();

            // A tool named on the command line opens its own window in place of the main window; a
            // cleaner's scheduled task run opens the maintenance page, the update task the update check.
            if (!CleanerSettings.NamesCategory(e.Args)) return;
            BaseWindow window = CleanerSettings.GetCleanerType() switch
            {
                ResourceNames.DriveCleaner or ResourceNames.RegistryCleaner or ResourceNames.SystemRepair or ResourceNames.MalwareCleaner when CleanerSettings.IsTaskRun() => MaintenancePageWindow(),
                ResourceNames.DriveCleaner or ResourceNames.RegistryCleaner or ResourceNames.SystemRepair or ResourceNames.MalwareCleaner => new ScanUi.ScanWindow(),
                ResourceNames.DuplicateFinder => new DuplicateFinderWindow(),
                ResourceNames.DriveAnalyzer => new AnalyzerWindow(),
                ResourceNames.PasswordManager => new PasswordManagerWindow(),
                ResourceNames.SoftwareUpdater => new UpdateWindow(),
                _ => null
            };
            if (window is null) return;
            StartupUri = null;
            MainWindow = window;
            // The update check's window stays hidden until it offers an update.
            if (window is not UpdateWindow) window.Show();
        }
        /// <summary>
        /// The maintenance page in a plain window, the program's main window; it scans as soon as it
        /// shows.
        /// </summary>
        private static BaseWindow MaintenancePageWindow()
        {
            var page = new ScanUi.MaintenancePage();
            page.Loaded += (_, _) => page.StartScan();
            var window = new BaseWindow { Content = page, SizeToContent = SizeToContent.WidthAndHeight };
            AppLifecycle.WatchMainWindow(window);
            return window;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public void LoadApplicationComponent()
        {
            // Repeated calls return here, so StartupUri and resources are set only once.
            if (_contentLoaded)
                return;
            
            _contentLoaded = true;
            // The window named here opens when Run starts, so it must be set before Run.
            this.StartupUri = new System.Uri(StringLookup.Get(-1834260478), System.UriKind.Relative);
            
            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834260443), System.UriKind.Relative);
            
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [global::System.STAThreadAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public static void Main()
        {
            // When the gate returns false, the process ends without creating the application or
            // any window.
            if (!StartupGate.TryEnter())
                return;

            MainApplication app = new MainApplication();
            app.LoadApplicationComponent();
            app.Run();
        }
    }
}
