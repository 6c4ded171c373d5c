/*
 * Runs the cleaners' scan and repair end to end. DiskCleanerScan covers the drive cleaner over
 * files written under the test root, and ScanProcessor covers the malware and registry cleaners.
 * Include stores the files as included rules and selects their id for a custom scan, so each scan
 * looks only at them. After each step a new ScanController or scan object reads the record back.
 * Counts, totals and findings must therefore be persisted, not only held on the scan object.
 */
using Mibetix.Common.Database.Entity;
using Xunit;
using Settings = Mibetix.Common.Wpf.Core.Configuration;

/// <summary>
/// The cleaners' scan and repair, each test in a data folder of its own.
/// </summary>
public class ScanEngineTests
{
    private static string NewFile(int size)
    {
        string path = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N") + ".tmp");
        // The bytes count up from zero and wrap above 255. The length is exactly size, which is
        // what TotalBytes and the freed-space asserts compare against.
        File.WriteAllBytes(path, Enumerable.Range(0, size).Select(index => (byte)index).ToArray());
        return path;
    }

    /// <summary>
    /// The user includes these files in the drive cleaner and ticks its included locations.
    /// </summary>
    private static void Include(params string[] paths)
    {
        TestFolder.Settle();
        using var included = new DefaultNamedView();
        // Every path becomes a rule with the same id 3009. Setting ScanTypeCustomSelection to
        // "3009" makes a custom scan look at these rules only.
        included.AddDriveCleanerIncluded(paths.Select(path => DriveCleanerEntity.CreateFile(3009, string.Empty, false, string.Empty, string.Empty, false, true,
            CleanerKind.Simple, CleanupAction.Repair, path)).ToList());
        Settings.DriveCleaner.ScanTypeCustomSelection = "3009";
    }

    private static DiskCleanerScan NewDriveCleanerScan() => new(new ScanHost(ResourceNames.DriveCleaner));

    [Fact]
    public void The_drive_cleaner_finds_an_included_file_but_not_an_excluded_one()
    {
        using var folder = TestFolder.OwnDataFolder();
        string found = NewFile(10), excluded = NewFile(20);
        Include(found, excluded);
        // The exclusion is saved and the OptionsPage closed before the scan starts.
        using (var options = new OptionsPage()) options.AddOrUpdate([ExcludedEntity.CreateFile(excluded)]);

        using var scan = NewDriveCleanerScan();
        scan.StartScan(CleanerKind.Custom, CancellationToken.None);

        // Both files are scanned, so LastScanCount is 2. The excluded file is not found, so
        // FoundCount is 1 and TotalBytes is the 10 bytes of the found file.
        Assert.Equal((2L, 1L, 10L), (scan.Scan.LastScanCount, scan.FoundCount, scan.TotalBytes));
        using var stored = new ScanController(ResourceNames.DriveCleaner, false);
        // On a new controller, CreateScan gives back the stored record with the last scan's type,
        // result count and size.
        var record = stored.CreateScan();
        Assert.Equal((CleanerKind.Custom, 1L, 10L), (record.LastScanType, record.LastResultCount, record.LastDriveSpace));
        Assert.Equal([found], stored.GetFindings(record).Select(finding => finding.FullPath));
    }

    [Fact]
    public void A_repair_deletes_what_was_found_and_adds_to_the_totals()
    {
        using var folder = TestFolder.OwnDataFolder();
        // There are two rounds, of 7 and 5 bytes. Each repair sets the Last counts to its own
        // round, while the totals add up to 2 fixes and 7 + 5 = 12 bytes.
        foreach (int size in new[] { 7, 5 })
        {
            string path = NewFile(size);
            Include(path);
            using var scan = NewDriveCleanerScan();
            scan.StartScan(CleanerKind.Custom, CancellationToken.None);
            scan.Repair(CancellationToken.None);

            Assert.False(File.Exists(path));
            Assert.Equal((1L, (long)size, 0L), (scan.Scan.LastResultFixedCount, scan.Scan.LastFreedDriveSpace, scan.ErrorCount));
        }

        // A new scan object reads the totals from storage, not from the scans above.
        using var again = NewDriveCleanerScan();
        Assert.Equal((2L, 12L), (again.Scan.TotalResultFixedCount, again.Scan.TotalFreedDriveSpace));
    }

    [Fact]
    public void What_cannot_be_removed_counts_as_an_error_and_stays_found()
    {
        using var folder = TestFolder.OwnDataFolder();
        string path = NewFile(3);
        Include(path);
        using var scan = NewDriveCleanerScan();
        scan.StartScan(CleanerKind.Custom, CancellationToken.None);
        // After the scan, the found file is replaced by a folder of the same path that is not
        // empty. The repair therefore cannot remove what it found as a file.
        File.Delete(path);
        Directory.CreateDirectory(path);
        File.WriteAllText(Path.Combine(path, "inside"), "x");

        scan.Repair(CancellationToken.None);

        // The failure counts in ErrorCount, nothing counts as fixed, and the item stays in
        // FoundCount and in the stored findings.
        Assert.Equal((1L, 0L, 1L), (scan.ErrorCount, scan.Scan.LastResultFixedCount, scan.FoundCount));
        using var stored = new ScanController(ResourceNames.DriveCleaner, false);
        Assert.Single(stored.GetFindings(stored.CreateScan()));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void A_malware_cleaner_repair_keeps_the_file_as_a_backup_only_while_backups_are_on(bool isBackupEnabled)
    {
        using var folder = TestFolder.OwnDataFolder();
        string path = NewFile(16);
        byte[] content = File.ReadAllBytes(path);
        using (var controller = new ScanController(ResourceNames.MalwareCleaner, false))
        {
            // A single malware finding whose size is the file's length is stored directly, without
            // a scan.
            controller.ReplaceFindings(controller.CreateScan(), [ScanDataEntity.CreateFile(0, path, content.Length)]);
        }

        TestFolder.Settle();
        // The setting is static, so it is put back to true in finally whatever the row tested.
        Settings.General.IsBackupEnabled = isBackupEnabled;
        try
        {
            using var repair = new ScanProcessor(new ScanHost(ResourceNames.MalwareCleaner), ResourceNames.MalwareCleaner);
            repair.Repair(CancellationToken.None);
        }
        finally
        {
            Settings.General.IsBackupEnabled = true;
        }

        Assert.False(File.Exists(path));
        using var stored = new ScanController(ResourceNames.MalwareCleaner, false);
        var backups = stored.Backups.GetAll();
        // A backup is written only while backups are on, and it holds the file's bytes as read
        // before the delete.
        Assert.Equal(isBackupEnabled ? 1 : 0, backups.Count);
        if (isBackupEnabled) Assert.Equal(content, Assert.Single(stored.Backups.GetData(backups[0].RowId)).Content);
    }

    [Fact]
    public void A_scan_cancelled_while_it_runs_finds_nothing_and_keeps_the_record()
    {
        using var folder = TestFolder.OwnDataFolder();
        Include(NewFile(4));
        using var scan = NewDriveCleanerScan();
        // Cancel is called from the ScanStarted handler, so the cancellation arrives while the
        // scan runs and not through the token passed in.
        scan.ScanStarted += (_, _) => scan.Cancel();
        var completed = false;
        scan.ScanCompleted += (_, _) => completed = true;

        scan.StartScan(CleanerKind.Custom, CancellationToken.None);

        // ScanCompleted is still raised for a cancelled scan. Both the scan object and the stored
        // record show zero results.
        Assert.True(completed);
        Assert.Equal(0L, scan.FoundCount);
        using var stored = new ScanController(ResourceNames.DriveCleaner, false);
        Assert.Equal(0L, stored.CreateScan().LastResultCount);
        Assert.Empty(stored.GetFindings(stored.CreateScan()));
    }

    [Fact]
    public void A_cleaner_without_rules_records_a_scan_with_nothing_found()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var scan = new ScanProcessor(new ScanHost(ResourceNames.RegistryCleaner), ResourceNames.RegistryCleaner);
        var before = scan.Scan.LastScanDate;

        // Even with no rules, the scan must write a record: the Recommended type, zero results,
        // and a date no earlier than the one read before.
        scan.StartScan(CleanerKind.Recommended, CancellationToken.None);

        using var stored = new ScanController(ResourceNames.RegistryCleaner, false);
        var record = stored.CreateScan();
        Assert.Equal((CleanerKind.Recommended, 0L), (record.LastScanType, record.LastResultCount));
        Assert.True(record.LastScanDate >= before);
    }
}
