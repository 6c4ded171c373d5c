using Mibetix.Common.Database.Entity;
using Microsoft.Win32.TaskScheduler;
using Xunit;
using Settings = Mibetix.Common.Wpf.Core.Configuration;

/// <summary>
/// What the maintenance page rests on: the command line of a task run and the controller it scans
/// and repairs through.
/// </summary>
public class MaintenancePageTests
{
    [Fact]
    public void The_maintenance_task_starts_a_task_run_and_other_flags_reach_the_page()
    {
        CleanerSettings.ReadCommandLine(["/AutoCloseProgram=false", "/IsConsoleEnabled=false", "/Theme=Simple"]);
        Assert.False(CleanerSettings.IsTaskRun() || CleanerSettings.IsHiddenMode() || CleanerSettings.HasScanMode());

        var task = ScheduledTrigger.Create(nameof(ResourceNames.DriveCleaner), true, TaskTriggerType.Daily, DaysOfTheWeek.Sunday, DateTime.Today);
        CleanerSettings.ReadCommandLine(task.Arguments.Split(' '));
        Assert.Equal((ResourceNames.DriveCleaner, true, false, false), (CleanerSettings.GetCleanerType(), CleanerSettings.IsTaskRun(), CleanerSettings.IsHiddenMode(), CleanerSettings.HasScanMode()));

        CleanerSettings.ReadCommandLine(["/IsConsoleEnabled", "/Theme=Custom"]);
        Assert.Equal((true, true, CleanerKind.Custom), (CleanerSettings.IsHiddenMode(), CleanerSettings.HasScanMode(), CleanerSettings.GetMode()));
        CleanerSettings.ReadCommandLine(["/AutoCloseProgram=false", "/IsConsoleEnabled=false", "/Theme=Simple"]);
    }

    [Fact]
    public void A_task_run_scans_the_rules_ticked_for_tasks_then_repairs_each_once()
    {
        using var folder = TestFolder.OwnDataFolder();
        TestFolder.Settle();
        string path = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"));
        File.WriteAllText(path, "found");
        using (var included = new DefaultNamedView())
        {
            included.AddDriveCleanerIncluded([DriveCleanerEntity.CreateFile(3009, string.Empty, false, string.Empty, string.Empty, false, true, CleanerKind.Simple, CleanupAction.Repair, path)]);
        }

        Settings.DriveCleaner.ScanTypeCustomSelection = string.Empty;
        Settings.DriveCleaner.ScanTypeTaskCustomSelection = "3009";
        try
        {
            using var controller = new ScanController(ResourceNames.DriveCleaner, false, true);
            int scans = 0, repairs = 0;
            controller.ScanCompleted += (_, _) => scans++;
            controller.SubscribeRepairCompleted((_, _) => repairs++);

            controller.Scan(CleanerKind.Custom, CancellationToken.None);
            Assert.Equal((1, 0), (scans, repairs));
            Assert.Equal([path], controller.Findings.Select(finding => finding.FullPath));

            controller.Repair();
            Assert.Equal((1, 1), (scans, repairs));
            Assert.False(File.Exists(path));
            Assert.Equal(1L, controller.GetScan(null).LastResultFixedCount);
        }
        finally
        {
            Settings.DriveCleaner.ScanTypeTaskCustomSelection = string.Empty;
        }
    }

    [Fact]
    public void A_run_cancelled_before_it_starts_stores_no_findings()
    {
        using var folder = TestFolder.OwnDataFolder();
        TestFolder.Settle();
        string path = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"));
        File.WriteAllText(path, "kept");
        using (var included = new DefaultNamedView())
        {
            included.AddDriveCleanerIncluded([DriveCleanerEntity.CreateFile(3009, string.Empty, false, string.Empty, string.Empty, false, true, CleanerKind.Simple, CleanupAction.Repair, path)]);
        }

        Settings.DriveCleaner.ScanTypeCustomSelection = "3009";
        using var controller = new ScanController(ResourceNames.DriveCleaner, false, false);
        var completed = false;
        controller.ScanCompleted += (_, _) => completed = true;

        controller.Scan(CleanerKind.Custom, new CancellationToken(true));

        Assert.True(completed);
        Assert.Empty(controller.Findings);
        Assert.True(File.Exists(path));
    }
}
