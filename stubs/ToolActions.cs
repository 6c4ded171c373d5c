using System.Diagnostics;

// Stand-in for the maker's other tools that the tool-run panel (ScanUi.ApplicationScanPanel) starts;
// they are not in the source. The panel ends the tool's running copies, then every action refuses,
// and the panel shows its error (Language.Utilities.ApplicationError).

namespace Mibetix.Common.Wpf.Native
{
    public static class Utilities
    {
        /// <summary>
        /// Ends the running processes named type, waiting at most timeout for each to exit.
        /// </summary>
        public static void ApplicationDispose(string type, TimeSpan timeout)
        {
            foreach (var process in Process.GetProcessesByName(type))
            {
                using (process)
                {
                    process.Kill();
                    process.WaitForExit(timeout);
                }
            }
        }
    }
}

namespace Mibetix.Common.Wpf.Backup
{
    public static class Utilities
    {
        public static void ApplicationStepResetMultiple() => throw new NotSupportedException(nameof(ApplicationStepResetMultiple));

        public static void ApplicationStepReset() => throw new NotSupportedException(nameof(ApplicationStepReset));
    }
}

namespace Mibetix.Common.Wpf.Execute
{
    public static class Utilities
    {
        public static void ApplicationExecutionChecker() => throw new NotSupportedException(nameof(ApplicationExecutionChecker));
    }
}

namespace Mibetix.Common.Wpf.Background
{
    public static class Utilities
    {
        public static void ApplicationOptimizeNetwork() => throw new NotSupportedException(nameof(ApplicationOptimizeNetwork));

        public static void ApplicationOptimizeEnvironmentVariables() => throw new NotSupportedException(nameof(ApplicationOptimizeEnvironmentVariables));

        public static void ApplicationOptimizeScheduleTask() => throw new NotSupportedException(nameof(ApplicationOptimizeScheduleTask));
    }
}

namespace Mibetix.Common.Wpf.Service
{
    public static class Utilities
    {
        public static void ApplicationCleanerService() => throw new NotSupportedException(nameof(ApplicationCleanerService));
    }
}
