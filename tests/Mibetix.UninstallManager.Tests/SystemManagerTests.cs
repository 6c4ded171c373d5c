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
    private const string KeyA = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\A";

    private static SystemManagerIncludedEntity Uninstall(string name, string data) => SystemManagerIncludedEntity.CreateUninstall(name, "Vendor 1.0", data, true);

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
        UninstallSettings.IsTraceScanEnabled = true;
        UninstallSettings.IsTraceDeleteEnabled = traceDelete;
        try
        {
            List<string> steps = [];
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
        const string quoted = "O'Brien \"Tools\"; DROP TABLE x; --";
        scanner.SetIncluded(SystemManagerAction.Install, [SystemManagerIncludedEntity.CreateInstall("Kept", string.Empty, "Fam.Kept", false)]);
        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("Old", "Fam.Old")]);

        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall(quoted, "Registry64:" + KeyA), Uninstall("B", "Fam.B")]);

        var included = scanner.GetIncluded();
        Assert.Equal(["Kept", quoted, "B"], included.Select(entity => entity.Name));
        Assert.Equal([(SystemManagerAction.Install, 1), (SystemManagerAction.Uninstall, 2)], included.CountBy(entity => entity.SystemManagerType).Select(count => (count.Key, count.Value)));
    }

    [Fact]
    public void A_write_is_seen_by_a_new_scanner_despite_the_static_caches()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var first = new SystemScanner();
        first.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("A", "Fam.A")]);
        Assert.Single(first.GetIncluded());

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
        using (var connection = new SqliteConnection($"Data Source={DictionaryExtensions.GetDatabasePath()};Pooling=False"))
        {
            connection.Open();
            foreach (var managed in new[] { UninstallManagerEntity.Create("Bloat", "Fam.Bloat"), UninstallManagerEntity.Create("Absent", "Fam.Absent") })
            {
                var command = connection.CreateCommand();
                command.CommandText = "INSERT INTO UninstallManagerEntity (Value) VALUES ($value)";
                command.Parameters.AddWithValue("$value", JsonSerializer.Serialize(managed));
                command.ExecuteNonQuery();
            }
        }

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

        var findings = scanner.Scan([a, Package("Fam.B"), Package("Fam.Other")], CancellationToken.None);

        Assert.Equal([("A", "Registry64:" + KeyA), ("B", "Fam.B")], findings.Select(finding => (finding.Name, finding.FullPath)));
        Assert.All(findings, finding => Assert.Equal(((int)SystemManagerAction.Uninstall, SystemObjectKind.Application, "Vendor 1.0"), (finding.ItemId, finding.SystemObjectType, finding.Message)));
    }

    [Fact]
    public void A_cancelled_token_stops_the_scan()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scanner = new SystemScanner();
        scanner.SetIncluded(SystemManagerAction.Uninstall, [Uninstall("B", "Fam.B")]);

        Assert.Throws<OperationCanceledException>(() => scanner.Scan([Package("Fam.B")], new CancellationToken(true)));
    }

    [Fact]
    public void The_categories_dialog_shows_the_System_Manager_findings_by_kind()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var store = new ScanController(ResourceNames.SystemManager, false);
        store.ReplaceFindings(store.CreateScan(), [ScanDataEntity.CreateApplication((int)SystemManagerAction.Uninstall, "Fam.A", "A", string.Empty), ScanDataEntity.CreateApplication((int)SystemManagerAction.Uninstall, "Fam.B", "B", string.Empty)]);

        var category = Assert.Single(store.GetCategories());

        Assert.Equal(("Uninstall", 2L), (category.Element, category.TotalCount));
        Assert.Equal(["Fam.A", "Fam.B"], store.GetFindings(category.ScanCategoryEntity.Id).Select(finding => finding.FullPath));
    }

    [Fact]
    public void The_quiet_uninstall_command_runs_and_the_leftover_folder_is_found_and_deleted()
    {
        string marker = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"));
        var program = Program("/bin/sh -c \"exit 5\"", $"/bin/sh -c \"echo ran > '{marker}'\"");

        var (uninstalled, steps) = RunUninstall(program);

        Assert.True(uninstalled);
        Assert.Equal("ran", File.ReadAllText(marker).Trim());
        Assert.False(Directory.Exists(program.InstallLocation));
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
        Assert.Equal([UninstallTexts.UninstallerRunning, UninstallTexts.TraceScanning, UninstallTexts.TraceFound], steps);
    }

    [Fact]
    public void A_drive_root_or_the_user_folder_as_install_location_is_no_leftover()
    {
        Assert.Empty(SystemScanner.FindLeftovers(new DialogArgs { InstallLocation = Path.GetPathRoot(TestFolder.Root)! }));
        Assert.Empty(SystemScanner.FindLeftovers(new DialogArgs { InstallLocation = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + Path.DirectorySeparatorChar }));
    }

    [Theory]
    [InlineData(@"C:\Program Files\My App\uninst.exe /S /x", @"C:\Program Files\My App\uninst.exe", "/S /x")]
    [InlineData(@"""C:\Program Files\My App\un install.exe"" /S", @"C:\Program Files\My App\un install.exe", "/S")]
    public void An_uninstall_command_splits_into_its_program_and_arguments(string command, string fileName, string arguments)
    {
        var start = SystemScanner.UninstallCommand(command);

        Assert.Equal((fileName, arguments, true), (start.FileName, start.Arguments, start.UseShellExecute));
    }
}
