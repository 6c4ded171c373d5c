/*
 * Tests the rows, ticks and stores behind the cleaner settings dialogs without opening their
 * windows. Several tests fill static lists and settings, then clear them in finally so later tests
 * start from empty state. The store tests build each store in a fresh data folder through
 * NewStore. The tick tests set saved custom selections and check that each listed id or category
 * name flips its row's default tick.
 */
using System.Reflection;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.Excluded.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.Integrate.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.Maintenance.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.SystemRepair.Entity;
using Microsoft.Win32;
using Xunit;
using Settings = Mibetix.Common.Wpf.Core.Configuration;
using Texts = Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// What the cleaner settings dialogs list, tick and store, below their windows.
/// </summary>
public class CleanerDialogsTests
{
    /// <summary>
    /// Creates a store whose database lies in a data folder of its own, which does not exist yet
    /// (the application data folder that holds it does).
    /// </summary>
    private static T NewStore<T>(Func<T> create)
    {
        using (TestFolder.OwnDataFolder())
        {
            // The check runs before create, so each store test also covers a store that must
            // create its own data folder.
            Assert.False(Directory.Exists(DictionaryExtensions.GetDataFolder()));
            return create();
        }
    }

    /// <summary>
    /// The ApplicationInfo constructor is non-public, so reflection finds it by its exact parameter
    /// list. Apart from the id, resource name and tick, every argument is fixed, with the type
    /// always Simple.
    /// </summary>
    private static ApplicationInfo Entry(int id, ResourceNames resourceName, bool isChecked) =>
        (ApplicationInfo)typeof(ApplicationInfo).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance,
                [typeof(int), typeof(ResourceNames), typeof(string), typeof(string), typeof(string), typeof(string), typeof(CleanerKind), typeof(bool), typeof(bool)])!
            .Invoke([id, resourceName, "entry " + id, string.Empty, string.Empty, string.Empty, CleanerKind.Simple, isChecked, true]);

    private static DriveCleanerEntity Rule(int id, bool isChecked) =>
        DriveCleanerEntity.CreateFile(id, "rule " + id, false, PathStyles.Applications, "section", false, isChecked, CleanerKind.Simple, CleanupAction.Repair, "/rule" + id);

    [Fact]
    public void Drive_cleaner_rows_turn_the_default_tick_round_for_the_ids_the_mode_saved()
    {
        TestFolder.Settle();
        // Rule 1 is ticked by default and rule 2 is not.
        DriveCleanerQueries.Entities.AddRange([Rule(1, true), Rule(2, false)]);
        try
        {
            Settings.DriveCleaner.ScanTypeCustomSelection = "1,2";
            Settings.DriveCleaner.ScanTypeTaskCustomSelection = "2";
            var manual = DriveCleanerQueries.GetEntities(false, false).ToDictionary(row => row.DriveCleanerEntity.Id, row => row.IsChecked);
            var task = DriveCleanerQueries.GetEntities(true, false).ToDictionary(row => row.DriveCleanerEntity.Id, row => row.IsChecked);

            // Manual "1,2" flips both defaults, so 1 becomes false and 2 true, while task "2"
            // flips only rule 2. Row 3009 comes back besides the two added rules and stays
            // unticked in both modes.
            Assert.Equal(new Dictionary<int, bool> { [1] = false, [2] = true, [3009] = false }, manual);
            Assert.Equal(new Dictionary<int, bool> { [1] = true, [2] = true, [3009] = false }, task);
            Assert.Single(DriveCleanerQueries.GetEntities(false, false), row => row.IsIncluded);

            // An empty selection or one naming no rule leaves every default as it is.
            Settings.DriveCleaner.ScanTypeCustomSelection = string.Empty;
            Settings.DriveCleaner.ScanTypeTaskCustomSelection = "x,99";
            // The non-numeric "x" and the unknown id 99 are both ignored, so every row keeps its
            // default tick.
            Assert.All(DriveCleanerQueries.GetEntities(false, false).Concat(DriveCleanerQueries.GetEntities(true, false)),
                row => Assert.Equal(row.DriveCleanerEntity.IsChecked, row.IsChecked));
        }
        finally
        {
            // The shared rule list and both selections are restored even when an assertion fails.
            DriveCleanerQueries.Entities.Clear();
            Settings.DriveCleaner.ScanTypeCustomSelection = Settings.DriveCleaner.ScanTypeTaskCustomSelection = string.Empty;
        }
    }

    [Fact]
    public void The_included_store_keeps_lists_and_deletes_a_folder_rule()
    {
        using var store = NewStore(() => new DefaultNamedView());
        string folder = Path.Combine(TestFolder.Root, "included");
        var rule = DriveCleanerEntity.CreateDirectory(3009, string.Empty, false, string.Empty, string.Empty, false, true, CleanerKind.Simple, CleanupAction.Repair,
            folder, DriveCleanerEntity.ALL_FILES, true, true, string.Empty);

        store.AddDriveCleanerIncluded([rule]);
        var stored = Assert.Single(store.GetDriveCleanersIncluded());
        // The stored rule equals the one added except for RowId, which the store assigns.
        Assert.Equal(rule with { RowId = stored.RowId }, stored);

        var row = stored.ToIncludedViewEntity();
        Assert.Equal(folder, row.Element);
        Assert.Equal(Texts.Global.FilesSubfoldersAndCurrent + "·*", row.Detail);

        // A rule that was never stored has no row to delete.
        store.DeleteDriveCleanersIncluded([rule]);
        // The unsaved rule carries no RowId and matches nothing; only the stored copy removes the
        // row.
        Assert.Single(store.GetDriveCleanersIncluded());
        store.DeleteDriveCleanersIncluded([stored]);
        Assert.Empty(store.GetDriveCleanersIncluded());
    }

    [Fact]
    public void The_exclusion_store_keeps_one_row_a_location_and_deletes_it()
    {
        using var store = NewStore(() => new OptionsPage());
        string folder = Path.Combine(TestFolder.Root, "Excluded");
        var key = new ExcludedEntity { SystemObjectType = SystemObjectKind.RegistryValue, RegistryHive = RegistryHive.LocalMachine, RegistryKey = @"SOFTWARE\Vendor", RegistryValue = "Run" };

        // The first batch adds a directory and a registry value.
        store.AddOrUpdate([ExcludedEntity.CreateDirectory(folder), key]);
        // The upper-cased directory names the same location, so it replaces the first row with the
        // new spelling. The file with the same path is a different kind and adds a third row,
        // giving 3.
        store.AddOrUpdate([ExcludedEntity.CreateDirectory(folder.ToUpperInvariant()), ExcludedEntity.CreateFile(folder)]);

        var rows = store.GetAll();
        Assert.Equal(3, rows.Count);
        Assert.Equal(folder.ToUpperInvariant(), rows.Single(row => row.SystemObjectType == SystemObjectKind.Directory).FullPath);
        string separator = StringLookup.Get(-1834252909);
        // A registry row's Element joins the hive name, key and value with the looked-up
        // separator.
        Assert.Equal($"HKEY_LOCAL_MACHINE{separator}SOFTWARE\\Vendor{separator}Run", rows.Single(row => row.AreEqual(key)).ToExcludedViewEntity().Element);
        Assert.Equal(folder, rows.Single(row => row.SystemObjectType == SystemObjectKind.File).ToExcludedViewEntity().Element);

        // Deleting the first row leaves the remaining rows in their original order.
        store.Delete([rows[0]]);
        Assert.Equal(rows.Skip(1), store.GetAll());
    }

    [Fact]
    public void The_exclusion_store_takes_a_batch_up_to_the_limit_of_one_statement()
    {
        using var store = NewStore(() => new OptionsPage());
        var batch = Enumerable.Range(0, 32766).Select(index => ExcludedEntity.CreateFile("/excluded/" + index)).ToList();

        // The limit check passes at 32766 and fails at 32767, and a batch of exactly 32766 is
        // stored whole.
        Assert.False(store.HasExcludedLimit(batch.Count));
        Assert.True(store.HasExcludedLimit(batch.Count + 1));
        store.AddOrUpdate(batch);
        Assert.Equal(batch.Count, store.GetAll().Count);
    }

    [Fact]
    public void An_integration_row_reads_the_flag_of_its_tool()
    {
        TestFolder.Settle();
        Settings.DataShredder.IntegrateFileContextMenu = true;
        Settings.DataShredder.IntegrateFolderContextMenu = false;

        // Each row is bound to a settings property by name and reads its current flag, so the file
        // row is ticked and the folder row is not.
        var file = IntegrateViewEntity.Create(ResourceNames.DataShredder, "IntegrateFileContextMenu", "file");
        var folder = IntegrateViewEntity.Create(ResourceNames.DataShredder, "IntegrateFolderContextMenu", "folder");

        Assert.True(file.IsChecked);
        Assert.False(folder.IsChecked);
        Assert.Equal(Texts.Application.DataShredder, file.Section);
    }

    [Fact]
    public void System_repair_and_maintenance_rows_turn_the_default_tick_round_for_what_was_saved()
    {
        TestFolder.Settle();
        // Repair entries 10 and 11 are ticked on and off by default, and maintenance items 20 and
        // 21 likewise.
        LinqCaches.Scanners.AddRange([Entry(10, ResourceNames.SystemRepair, true), Entry(11, ResourceNames.SystemRepair, false)]);
        ItemRegistry.Items.AddRange([Entry(20, ResourceNames.DriveCleaner, true), Entry(21, ResourceNames.RegistryCleaner, false)]);
        try
        {
            Settings.SystemRepair.ScanTypeCustomSelection = "10,11";
            // System repair saves ids, while maintenance saves category names, as MaintenanceModel
            // writes them with ToString.
            Settings.Maintenance.ScanTypeTaskCustomSelection = "DriveCleaner,RegistryCleaner";

            var repair = LinqCaches.GetEntities().Select(group => group.ToSystemRepairViewEntity(false)).ToList();
            var maintenance = ItemRegistry.Items.Select(item => new GroupSummary(item).ToMaintenanceViewEntity(true)).ToList();

            Assert.Equal([false, true], repair.Select(row => row.IsChecked));
            Assert.Equal(Texts.Application.SystemRepair, repair[0].Section);
            Assert.Equal([false, true], maintenance.Select(row => row.IsChecked));
            Assert.Equal([true, false], ItemRegistry.Items.Select(item => new GroupSummary(item).ToMaintenanceViewEntity(false).IsChecked));
        }
        finally
        {
            LinqCaches.Scanners.Clear();
            ItemRegistry.Items.Clear();
            Settings.SystemRepair.ScanTypeCustomSelection = Settings.Maintenance.ScanTypeTaskCustomSelection = string.Empty;
        }
    }

    [Fact]
    public void A_stored_path_is_made_whole_and_an_empty_one_stays_empty()
    {
        // The variable must be set before RemakeFullPath expands %MIBETIX_TEST_FOLDER%; the
        // expected value is Path.Combine of the root and "cache".
        Environment.SetEnvironmentVariable("MIBETIX_TEST_FOLDER", TestFolder.Root);

        Assert.Equal(Path.Combine(TestFolder.Root, "cache"), DictionaryExtensions.RemakeFullPath("%MIBETIX_TEST_FOLDER%/cache"));
        Assert.Equal(string.Empty, DictionaryExtensions.RemakeFullPath(string.Empty));
    }
}
