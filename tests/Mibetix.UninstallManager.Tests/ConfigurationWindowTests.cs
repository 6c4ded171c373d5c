using System.Globalization;
using System.Text.Json;
using Microsoft.Win32.TaskScheduler;
using Xunit;
using Settings = Mibetix.Common.Wpf.Core.Configuration;

/// <summary>
/// What the configuration window rests on: the program's scheduled tasks, the licence gates and
/// the language it saves.
/// </summary>
public class ConfigurationWindowTests
{
    [Theory]
    [InlineData(TaskTriggerType.Logon, DaysOfTheWeek.Sunday)]
    [InlineData(TaskTriggerType.Daily, DaysOfTheWeek.Sunday)]
    [InlineData(TaskTriggerType.Weekly, DaysOfTheWeek.Wednesday)]
    [InlineData(TaskTriggerType.MonthlyDOW, DaysOfTheWeek.Friday)]
    public void A_task_trigger_stands_for_its_schedule_and_reads_back_the_same(TaskTriggerType type, DaysOfTheWeek day)
    {
        var start = new DateTime(2026, 12, 14, 3, 0, 0);
        var scheduled = ScheduledTrigger.Create(nameof(ResourceNames.DriveCleaner), true, type, day, start);

        var trigger = scheduled.ToTrigger();

        Assert.Equal(type, trigger.TriggerType);
        Assert.Equal(start, trigger.StartBoundary);
        if (trigger is WeeklyTrigger weekly) Assert.Equal(day, weekly.DaysOfWeek);
        if (trigger is MonthlyDOWTrigger monthly) Assert.Equal((day, WhichWeek.FirstWeek, MonthsOfTheYear.AllMonths), (monthly.DaysOfWeek, monthly.WeeksOfMonth, monthly.MonthsOfYear));
        Assert.Equal(scheduled, ScheduledTrigger.From(nameof(ResourceNames.DriveCleaner), true, trigger));
    }

    [Fact]
    public void A_missing_task_reads_as_disabled_with_the_default_schedule()
    {
        var missing = ScheduledTrigger.From(nameof(ResourceNames.PasswordManager), false, null);

        Assert.False(missing.IsEnabled);
        Assert.Equal((TaskTriggerType.Custom, DaysOfTheWeek.Sunday, DateTime.Today.AddHours(5)), (missing.Type, missing.DaysOfWeek, missing.StartTime));
        Assert.Equal("Mibetix.UninstallManager PasswordManager", missing.TaskName);
    }

    [Theory]
    [InlineData(ResourceNames.SystemManager)]
    [InlineData(ResourceNames.SoftwareUpdater)]
    [InlineData(ResourceNames.DriveCleaner)]
    [InlineData(ResourceNames.PasswordManager)]
    public void Each_task_starts_the_program_on_its_tool(ResourceNames tool)
    {
        var task = ScheduledTrigger.Create(tool.ToString(), true, TaskTriggerType.Daily, DaysOfTheWeek.Sunday, DateTime.Today);
        CleanerSettings.ReadCommandLine(["/CurrentCategory=UninstallManager"]);

        CleanerSettings.ReadCommandLine(task.Arguments.Split(' '));

        Assert.Equal(tool, CleanerSettings.GetCleanerType());
    }

    [Theory]
    [InlineData(LicenseState.Checking, true, true, true)]
    [InlineData(LicenseState.None, true, true, true)]
    [InlineData(LicenseState.Free, true, true, true)]
    [InlineData(LicenseState.Banned, true, true, true)]
    [InlineData(LicenseState.Basic, false, true, true)]
    [InlineData(LicenseState.Professional, false, false, true)]
    [InlineData(LicenseState.Premium, false, false, false)]
    public void The_licence_opens_update_maintenance_and_synchronization_by_tier(LicenseState state, bool update, bool maintenance, bool synchronization)
    {
        var license = new LicenseInfo { Type = state };

        Assert.Equal((update, maintenance, synchronization),
            (license.IsBelow(LicenseState.Basic), license.IsBelow(LicenseState.Professional), license.IsBelow(LicenseState.Premium)));
    }

    [Fact]
    public void The_saved_language_becomes_the_culture_and_an_unknown_one_leaves_it()
    {
        var before = CultureInfo.CurrentCulture;
        try
        {
            TestFolder.Settle();
            Settings.General.Language = "de-DE";
            Settings.Manager.Save();
            SettingsApplier.ApplyCultures();

            Assert.Equal("de-DE", JsonDocument.Parse(File.ReadAllText(TestFolder.SettingsFile)).RootElement.GetProperty("General").GetProperty("Language").GetString());
            Assert.Equal("de-DE", CultureInfo.CurrentUICulture.Name);

            Settings.General.Language = "xx-UNKNOWN";
            SettingsApplier.ApplyCultures();
            Assert.Equal("de-DE", CultureInfo.CurrentCulture.Name);
        }
        finally
        {
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = before;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = null;
        }
    }
}
