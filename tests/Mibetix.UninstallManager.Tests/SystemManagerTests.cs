/*
 * Exercises SystemScanner, the System Manager's engine, with a data folder per test. It covers the
 * included entries it stores and reads back per action, and the bloatware, install and configure
 * candidates it builds from the managed definitions. The scan matches included entries against
 * installed programs and packages, enabled startup entries and current tweak data. The uninstall
 * runs a program's uninstaller, then traces and deletes its leftover folder. Definitions are
 * written straight into the database by Define, and the uninstall tests use /bin/sh as the
 * uninstaller, so they need a POSIX shell.
 */
using System.Text.Json;
using Mibetix.Common.Database.Entity;
using Microsoft.Data.Sqlite;
using Xunit;
using UninstallSettings = Mibetix.Common.Wpf.Core.Configuration.UninstallManager;
using UninstallTexts = Mibetix.Common.Wpf.Core.Language.UninstallManager;

/// <summary>
/// The System Manager's store, scan and uninstall, each test in a data folder of its own.
/// </summary>
public class SystemManagerTests
{
    /// <summary>
    /// The key of program A. Entries that point at a registry program use it with the "Registry64:"
    /// prefix as their data.
    /// </summary>
    private const string KeyA = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\A";

    /// <summary>
    /// Every uninstall entry carries the message "Vendor 1.0", which scan findings must copy into
    /// Message.
    /// </summary>
    private static SystemManagerIncludedEntity Uninstall(string name, string data) => SystemManagerIncludedEntity.CreateUninstall(name, "Vendor 1.0", data, true);

    /// <summary>
    /// Stores definitions in their table, as the program's database would hold them.
    /// </summary>
    private static void Define<T>(params T[] rows)
    {
        // With Pooling=False, disposing the connection closes it instead of returning it to a
        // pool.
        using var connection = new SqliteConnection($"Data Source={DictionaryExtensions.GetDatabasePath()};Pooling=False");
        connection.Open();
        foreach (var row in rows)
        {
            var command = connection.CreateCommand();
            // Each definition table is named after the type and holds one Value column, into which
            // the whole row is serialized as JSON.
            command.CommandText = $"INSERT INTO {typeof(T).Name} (Value) VALUES ($value)";
            command.Parameters.AddWithValue("$value", JsonSerializer.Serialize(row));
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// A tweak of a DWord value under HKEY_CURRENT_USER that writes the data given.
    /// </summary>
    private static SystemManagerEntity Tweak(int id, string modifyData, bool isAnyData = false, bool isUcpdEnabled = false) =>
        SystemManagerEntity.CreateRegistryValue(id, "Explorer", "10", "ExplorerHiddenFiles", Microsoft.Win32.RegistryHive.CurrentUser, @"Software\Tweaks",
            "Value" + id, Microsoft.Win32.RegistryValueKind.DWord, "0", modifyData, ComparisonKind.Equal, isAnyData, isUcpdEnabled, false, false);

    /// <summary>
    /// A package known only by its family name, which is used as both Name and PackageFamilyName.
    /// </summary>
    private static DialogArgs Package(string familyName) => new() { UninstallType = UninstallSource.Package, Name = familyName, PackageFamilyName = familyName };

    /// <summary>
    /// A program whose uninstaller is the command and whose install folder is a new temporary one.
    /// </summary>
    private static DialogArgs Program(string uninstallString, string quietUninstallString = "") => new()
    {
        Name = "App",
        InstallLocation = Directory.CreateDirectory(Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"), "App")).FullName,
        UninstallString = uninstallString,
        QuietUninstallString = quietUninstallString
    };

    /// <summary>
    /// Runs the uninstall with the trace settings given, and gives back its result and the steps it told.
    /// </summary>
    private static (bool, List<string>) RunUninstall(DialogArgs program, bool traceDelete = true)
    {
        TestFolder.Settle();
        // The trace scan is always on here and only the trace delete varies. The delete setting is
        // static, so it is put back to true in finally.
        UninstallSettings.IsTraceScanEnabled = true;
        UninstallSettings.IsTraceDeleteEnabled = traceDelete;
        try
        {
            List<string> steps = [];
            // steps.Add is the progress callback, so the list records each text Uninstall reports,
            // in order.
            return (SystemScanner.Uninstall(program, steps.Add), steps);
        }
        finally
        {
            UninstallSettings.IsTraceDeleteEnabled = true;
        }
    }

    [Fact]
    public void Included_entries_of_a_kind_replace_that_kind_only_and_keep_their_names()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        // The name holds quotes, a semicolon and a comment marker. It must be stored as data and
        // read back unchanged.
        const string quoted = "O'Brien \"Tools\"; DROP TABLE x; --";
        scanner.SetIncluded(SystemManagerAction.Install, [SystemManagerIncludedEntity.CreateInstall("Kept", string.Empty, "Fam.Kept", false)]);
        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("Old", "Fam.Old")]);

        // Replacing the Uninstall entries drops Old but keeps the Install entry Kept.
        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall(quoted, "Registry64:" + KeyA), Uninstall("B", "Fam.B")]);

        var included = scanner.GetIncluded();
        // Kept comes first, followed by the new Uninstall entries in the order they were given.
        Assert.Equal(["Kept", quoted, "B"], included.Select(entity => entity.Name));
        // CountBy must give one Install and two Uninstall entries, in that order.
        Assert.Equal([(SystemManagerAction.Install, 1), (SystemManagerAction.Uninstall, 2)], included.CountBy(entity => entity.SystemManagerType).Select(count => (count.Key, count.Value)));
    }

    [Fact]
    public void A_write_is_seen_by_a_new_scanner_despite_the_static_caches()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var first = new SystemScanner();
        first.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("A", "Fam.A")]);
        Assert.Single(first.GetIncluded());

        // A separate scanner replaces the entries. A new scanner, and even the first one made
        // before the write, must then see both names.
        using (var second = new SystemScanner()) second.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("A", "Fam.A"), Uninstall("B", "Fam.B")]);

        using var third = new SystemScanner();
        Assert.Equal(["A", "B"], third.GetIncluded().Select(entity => entity.Name));
        Assert.Equal(2, first.GetIncluded().Count);
    }

    [Fact]
    public void Bloatware_is_the_installed_packages_that_the_managed_list_names()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        // Only the family names in this managed list count as bloatware.
        Define(UninstallManagerEntity.Create("Bloat", "Fam.Bloat"), UninstallManagerEntity.Create("Absent", "Fam.Absent"));

        // Fam.Bloat is both installed and listed. Fam.Wanted is installed but not listed. The last
        // entry has only a Name and no package family, so it is not counted although that name is
        // listed.
        var bloatware = scanner.GetBloatware([Package("Fam.Bloat"), Package("Fam.Wanted"), new DialogArgs { Name = "Fam.Absent" }]);

        Assert.Equal(["Fam.Bloat"], bloatware.Select(package => package.PackageId));
    }

    [Fact]
    public void Scan_finds_the_Uninstall_entries_whose_program_is_still_installed()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("A", "Registry64:" + KeyA), Uninstall("B", "Fam.B"), Uninstall("Gone", "Fam.Gone")]);
        scanner.SetIncluded(SystemManagerAction.Install, [SystemManagerIncludedEntity.CreateInstall("B to install", string.Empty, "Fam.B", false)]);
        DialogArgs a = new() { Name = "A", RegistryView = Microsoft.Win32.RegistryView.Registry64, RegistryKey = KeyA };

        // A matches by the view and key in its "Registry64:" data, and B by a package's family
        // name. Gone matches nothing installed. The Install entry for Fam.B does not become a
        // finding.
        var findings = scanner.Scan([a, Package("Fam.B"), Package("Fam.Other")], new HashSet<string>(), new Dictionary<int, string>(), CancellationToken.None);

        Assert.Equal([("A", "Registry64:" + KeyA), ("B", "Fam.B")], findings.Select(finding => (finding.Name, finding.FullPath)));
        // Each finding carries the Uninstall action as ItemId, Application as its kind, and the
        // entry's message.
        Assert.All(findings, finding => Assert.Equal(((int)SystemManagerAction.Uninstall, SystemObjectKind.Application, "Vendor 1.0"), (finding.ItemId, finding.SystemObjectType, finding.Message)));
    }

    [Fact]
    public void A_cancelled_token_stops_the_scan()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("B", "Fam.B")]);

        // An already cancelled token makes Scan throw OperationCanceledException rather than
        // return a partial list.
        Assert.Throws<OperationCanceledException>(() => scanner.Scan([Package("Fam.B")], new HashSet<string>(), new Dictionary<int, string>(), new CancellationToken(true)));
    }

    [Fact]
    public void The_categories_dialog_shows_the_System_Manager_findings_by_kind()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var store = new ScanController(ResourceNames.SystemManager, false);
        store.ReplaceFindings(store.CreateScan(), [ScanDataEntity.CreateApplication((int)SystemManagerAction.Uninstall, "Fam.A", "A", string.Empty), ScanDataEntity.CreateApplication((int)SystemManagerAction.Uninstall, "Fam.B", "B", string.Empty)]);

        // Both findings share one category because they share the Uninstall action id.
        var category = Assert.Single(store.GetCategories());

        // The category is named after the action and counts both findings. Its id lists them in
        // stored order.
        Assert.Equal(("Uninstall", 2L), (category.Element, category.TotalCount));
        Assert.Equal(["Fam.A", "Fam.B"], store.GetFindings(category.ScanCategoryEntity.Id).Select(finding => finding.FullPath));
    }

    [Fact]
    public void The_quiet_uninstall_command_runs_and_the_leftover_folder_is_found_and_deleted()
    {
        string marker = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"));
        // The plain uninstall command would fail with exit code 5. The marker written by the quiet
        // one shows that the quiet command is used when both are set.
        var program = Program("/bin/sh -c \"exit 5\"", $"/bin/sh -c \"echo ran > '{marker}'\"");

        var (uninstalled, steps) = RunUninstall(program);

        Assert.True(uninstalled);
        Assert.Equal("ran", File.ReadAllText(marker).Trim());
        // The install folder is the leftover found by the trace scan and then removed.
        Assert.False(Directory.Exists(program.InstallLocation));
        // A full run reports four steps in order: the uninstaller running, the trace scan, the
        // leftover found, and its removal.
        Assert.Equal([UninstallTexts.UninstallerRunning, UninstallTexts.TraceScanning, UninstallTexts.TraceFound, UninstallTexts.TraceRemoving], steps);
    }

    [Theory]
    [InlineData("/bin/sh -c \"exit 3\"")]
    [InlineData("/nonexistent/uninstaller --all")]
    public void A_failed_uninstaller_stops_before_the_trace_scan(string command)
    {
        var program = Program(command);

        var (uninstalled, steps) = RunUninstall(program);

        Assert.False(uninstalled);
        Assert.True(Directory.Exists(program.InstallLocation));
        Assert.Equal([UninstallTexts.UninstallerRunning, UninstallTexts.UninstallerFailure], steps);
    }

    [Fact]
    public void With_the_trace_delete_off_the_leftover_folder_stays()
    {
        var program = Program("/bin/sh -c \"exit 0\"");

        var (uninstalled, steps) = RunUninstall(program, traceDelete: false);

        Assert.True(uninstalled);
        Assert.True(Directory.Exists(program.InstallLocation));
        // With trace delete off, the leftover is still reported as found, but no removing step
        // follows and the folder stays.
        Assert.Equal([UninstallTexts.UninstallerRunning, UninstallTexts.TraceScanning, UninstallTexts.TraceFound], steps);
    }

    [Fact]
    public void A_drive_root_or_the_user_folder_as_install_location_is_no_leftover()
    {
        // A drive root, and the user profile given with a trailing separator, both give no
        // leftovers, so neither is offered for deletion.
        Assert.Empty(SystemScanner.FindLeftovers(new DialogArgs { InstallLocation = Path.GetPathRoot(TestFolder.Root)! }));
        Assert.Empty(SystemScanner.FindLeftovers(new DialogArgs { InstallLocation = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + Path.DirectorySeparatorChar }));
    }

    [Theory]
    [InlineData(@"C:\Program Files\My App\uninst.exe /S /x", @"C:\Program Files\My App\uninst.exe", "/S /x")]
    [InlineData(@"""C:\Program Files\My App\un install.exe"" /S", @"C:\Program Files\My App\un install.exe", "/S")]
    public void An_uninstall_command_splits_into_its_program_and_arguments(string command, string fileName, string arguments)
    {
        var start = SystemScanner.UninstallCommand(command);

        // Both forms also come back with UseShellExecute set to true.
        Assert.Equal((fileName, arguments, true), (start.FileName, start.Arguments, start.UseShellExecute));
    }

    [Fact]
    public void Install_candidates_are_the_managed_packages_not_installed_and_the_removed_ones_are_intelligent()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        // Three packages are managed, and only Fam.Kept is installed.
        Define(UninstallManagerEntity.Create("Kept", "Fam.Kept"), UninstallManagerEntity.Create("Wanted", "Fam.Wanted"), UninstallManagerEntity.Create("Removed", "Fam.Removed"));
        // Removed is one the user uninstalled, and Wanted is saved as an Install entry with its
        // flag set to true.
        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("Removed", "Fam.Removed")]);
        scanner.SetIncluded(SystemManagerAction.Install, [SystemManagerIncludedEntity.CreateInstall("Wanted", string.Empty, "Fam.Wanted", true)]);

        var (custom, intelligent) = scanner.GetInstallCandidates([Package("Fam.Kept")]);

        // Fam.Kept is installed, so it is no candidate. Wanted is ticked from its saved entry.
        // Removed is listed unticked.
        Assert.Equal([("Fam.Wanted", "Wanted", true), ("Fam.Removed", "Removed", false)], custom.Select(row => (row.Id, row.Element, row.IsChecked)));
        // Only the removed package is an intelligent candidate.
        Assert.Equal(["Fam.Removed"], intelligent.Select(row => row.Id));
        // The two lists hold separate row objects, so ticking a row in one leaves the other
        // unchanged.
        Assert.NotSame(custom[1], intelligent[0]);
    }

    [Fact]
    public void Optimize_entries_are_saved_listed_and_deleted_through_the_scanner()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        scanner.SetIncluded(SystemManagerAction.Configure, [SystemManagerIncludedEntity.CreateConfigure("Tweak", string.Empty, "1", true)]);
        scanner.SetIncluded(SystemManagerAction.Optimize, new[] { "A", "B", "C" }.Select(name => SystemManagerIncludedEntity.CreateStartup(name, string.Empty, "Registry64:" + name, true)));

        var listed = scanner.GetIncluded(SystemManagerAction.Optimize);
        // Saving the listed rows without B replaces the Optimize set. The Configure entry saved
        // before is untouched.
        scanner.SetIncluded(SystemManagerAction.Optimize, listed.Where(entity => entity.Name != "B"));

        // listed was read before the second save, so it still holds all three entries.
        Assert.Equal(["A", "B", "C"], listed.Select(entity => entity.Name));
        Assert.Equal(["A", "C"], scanner.GetIncluded(SystemManagerAction.Optimize).Select(entity => entity.Name));
        Assert.Single(scanner.GetIncluded(SystemManagerAction.Configure));
    }

    [Fact]
    public void Tweak_definitions_read_back_with_all_their_fields()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        var tweak = SystemManagerEntity.CreateRegistryValue(7, "Taskbar", "11", "TaskbarAutoHide", Microsoft.Win32.RegistryHive.LocalMachine, @"Software\Policies\X", "AutoHide",
            Microsoft.Win32.RegistryValueKind.MultiString, "a\nb", "c\nd", ComparisonKind.Equal, true, true, false, false) with { SystemObjectType = SystemObjectKind.Custom };
        Define(tweak);

        // The first row inserted gets RowId 1, which the read fills in from the table.
        Assert.Equal(tweak with { RowId = 1 }, Assert.Single(scanner.GetSystemManagerEntities()));
    }

    [Fact]
    public void Configure_candidates_show_the_tweak_texts_and_tick_the_default_ones_until_an_entry_is_saved()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        // Tweak 1 is default-enabled and recommended, while tweak 2 is neither.
        Define(Tweak(1, "1") with { IsDefaultEnabled = true, IsRecommended = true }, Tweak(2, "1"));

        var (custom, intelligent) = scanner.GetConfigureCandidates();
        scanner.SetIncluded(SystemManagerAction.Configure, [SystemManagerIncludedEntity.CreateConfigure("Second", string.Empty, "2", true)]);

        // Before any Configure entry is saved, only the default tweak is ticked. This list was
        // read before the save and keeps that state.
        Assert.Equal([("1", true), ("2", false)], custom.Select(row => (row.Id, row.IsChecked)));
        // Element and Detail are the language texts named by the tweak's "ExplorerHiddenFiles" and
        // "Explorer" fields.
        Assert.Equal((Mibetix.Common.Wpf.Core.Language.SystemManager.ExplorerHiddenFiles, Mibetix.Common.Wpf.Core.Language.SystemManager.Explorer), (custom[0].Element, custom[0].Detail));
        // Only the recommended tweak is an intelligent candidate.
        Assert.Equal(["1"], intelligent.Select(row => row.Id));
        // Once entry "2" is saved, the saved entries decide the ticks instead of the defaults.
        Assert.Equal([("1", false), ("2", true)], scanner.GetConfigureCandidates().Custom.Select(row => (row.Id, row.IsChecked)));
    }

    [Fact]
    public void Scan_finds_a_missing_package_an_enabled_startup_entry_and_a_tweak_whose_data_differs()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        Define(Tweak(1, "1"), Tweak(2, "1"));
        scanner.SetIncluded(SystemManagerAction.Install, [SystemManagerIncludedEntity.CreateInstall("Missing", string.Empty, "Fam.Missing", true), SystemManagerIncludedEntity.CreateInstall("There", string.Empty, "Fam.There", true)]);
        scanner.SetIncluded(SystemManagerAction.Optimize, [SystemManagerIncludedEntity.CreateStartup("On", "on.exe", @"\On", true), SystemManagerIncludedEntity.CreateStartup("Off", "off.exe", @"\Off", true)]);
        scanner.SetIncluded(SystemManagerAction.Configure, [SystemManagerIncludedEntity.CreateConfigure("Differs", string.Empty, "1", true), SystemManagerIncludedEntity.CreateConfigure("Equal", string.Empty, "2", true)]);

        // The set lists the enabled startup entries, so On is found and Off is not. The dictionary
        // gives each tweak id's current data: tweak 1 reads "0" against the wanted "1" and is
        // found, while tweak 2 already reads "1".
        var findings = scanner.Scan([Package("Fam.There")], new HashSet<string> { @"\On" }, new Dictionary<int, string> { [1] = "0", [2] = "1" }, CancellationToken.None);

        // Findings come in the order Install, Optimize, Configure, each with the object kind of
        // its action.
        Assert.Equal([(SystemManagerAction.Install, SystemObjectKind.Application, "Missing"), (SystemManagerAction.Optimize, SystemObjectKind.Custom, "On"), (SystemManagerAction.Configure, SystemObjectKind.RegistryValue, "Differs")],
            findings.Select(finding => ((SystemManagerAction)finding.ItemId, finding.SystemObjectType, finding.Name)));
        Assert.Equal(("Fam.Missing", @"\On"), (findings[0].FullPath, findings[1].FullPath));
        // The tweak finding holds the key, the value name Value1, and "1" as the data to write.
        Assert.Equal((@"Software\Tweaks", "Value1", "1"), (findings[2].RegistryKey, findings[2].RegistryValue, findings[2].RegistryData));
    }

    [Fact]
    public void A_tweak_for_any_data_is_found_only_while_its_value_is_missing()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        Define(Tweak(1, "1", isAnyData: true));
        scanner.SetIncluded(SystemManagerAction.Configure, [SystemManagerIncludedEntity.CreateConfigure("Any", string.Empty, "1", true)]);

        // With isAnyData, a missing current value (null) gives a finding, and any present value,
        // such as "0" below, gives none.
        Assert.Single(scanner.Scan([], new HashSet<string>(), new Dictionary<int, string> { [1] = null }, CancellationToken.None));
        Assert.Empty(scanner.Scan([], new HashSet<string>(), new Dictionary<int, string> { [1] = "0" }, CancellationToken.None));
    }

    [Fact]
    public void A_protected_tweak_is_not_written_while_User_Choice_Protection_is_on()
    {
        // IsUcpdEnabled is a settable static, so the detected value is kept and put back in
        // finally.
        bool detected = SystemScanner.IsUcpdEnabled;
        SystemScanner.IsUcpdEnabled = true;
        try
        {
            // Elsewhere than on Windows a write would throw: false means that none was tried.
            Assert.False(SystemScanner.ApplyTweak(Tweak(1, "1", isUcpdEnabled: true)));
        }
        finally
        {
            SystemScanner.IsUcpdEnabled = detected;
        }
    }

    [Theory]
    [InlineData(Microsoft.Win32.RegistryValueKind.DWord, "on")]
    [InlineData(Microsoft.Win32.RegistryValueKind.QWord, "99999999999999999999")]
    public void Data_that_does_not_fit_its_kind_fails_before_any_write(Microsoft.Win32.RegistryValueKind kind, string data)
    {
        // "on" is not a number for a DWord, and the second number is beyond what a QWord can hold.
        // ApplyTweak must return false for both.
        Assert.False(SystemScanner.ApplyTweak(Tweak(1, data) with { RegistryValueKind = kind }));
    }
}
