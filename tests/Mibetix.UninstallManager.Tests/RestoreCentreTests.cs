/*
 * Uses ReportBuilder as the backup store, with a data folder per test. It adds backups with their
 * items, lists them newest first, reads items back, restores a file into folders that do not exist
 * yet, and deletes one backup together with its items. Unknown row ids are passed to Restore and
 * Delete, which must not throw. The class also fixes the bytes DataToByteArray gives each value
 * kind, the row RestorableEntity builds for a backup, and the answer of the system restore check
 * when WMI cannot be read.
 */
using Mibetix.Common.Database.Entity;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The backups the repairs keep and the restore centre lists, restores and deletes, each test in a
/// data folder of its own.
/// </summary>
public class RestoreCentreTests
{
    /// <summary>
    /// The with-expression sets a fixed creation date, so the test decides the listing order
    /// instead of the clock.
    /// </summary>
    private static BackupEntity Backup(ResourceNames tool, DateTime created, long count) =>
        BackupEntity.Create(tool, count) with { CreationDate = created };

    [Fact]
    public void A_backup_keeps_its_files_keys_and_values_and_the_newest_comes_first()
    {
        // The folder is declared first and so disposed last, which closes the store before its
        // data folder goes away.
        using var folder = TestFolder.OwnDataFolder();
        using var store = new ReportBuilder(ResourceNames.RegistryCleaner, false);
        var older = Backup(ResourceNames.RegistryCleaner, new DateTime(2026, 1, 1), 3);
        var newer = Backup(ResourceNames.MalwareCleaner, new DateTime(2026, 2, 1), 0);
        var items = new[]
        {
            BackupDataEntity.CreateFile("/kept/file.bin", [0, 1, 255]),
            BackupDataEntity.CreateRegistryKey(RegistryHive.CurrentUser, @"Software\Vendor", RegistryView.Default),
            BackupDataEntity.CreateRegistryValue(RegistryHive.LocalMachine, @"Software\Vendor", "Path", RegistryValueKind.String, @"C:\Vendor", RegistryView.Registry64)
        };

        store.Add(older, items);
        // The newer backup has no items, so GetData for it must give an empty list.
        store.Add(newer, []);

        // GetAll must order by creation date, latest first: newer comes before older even though
        // it was added second.
        Assert.Equal([newer.RowId, older.RowId], store.GetAll().Select(backup => backup.RowId));
        var kept = store.GetData(older.RowId);
        // Content is blanked on both sides so that the items compare on their other fields. Each
        // stored item must carry older's RowId as its BackupRowId.
        Assert.Equal(items.Select(item => item with { BackupRowId = older.RowId, Content = [] }), kept.Select(item => item with { Content = [] }));
        // The file's bytes are checked separately, since they were blanked in the comparison
        // above.
        Assert.Equal(new byte[] { 0, 1, 255 }, kept[0].Content);
        Assert.Empty(store.GetData(newer.RowId));
    }

    [Fact]
    public void Restoring_a_backup_writes_its_file_back_into_a_folder_made_anew()
    {
        using var folder = TestFolder.OwnDataFolder();
        // Both folders in this path are new, so Restore must create the directories before it
        // writes the file.
        string path = Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"), "inner", "restored.txt");
        using var store = new ReportBuilder(ResourceNames.MalwareCleaner, false);
        var backup = BackupEntity.Create(ResourceNames.MalwareCleaner, 1);
        store.Add(backup, [BackupDataEntity.CreateFile(path, "restored"u8.ToArray())]);

        store.Restore(backup.RowId);
        // The id has no backup. The call must simply pass without throwing and without touching
        // the restored file.
        store.Restore(backup.RowId + 100);

        Assert.Equal("restored", File.ReadAllText(path));
    }

    [Fact]
    public void Deleting_a_backup_removes_it_and_its_items_only()
    {
        using var folder = TestFolder.OwnDataFolder();
        using var store = new ReportBuilder(ResourceNames.RegistryCleaner, false);
        var deleted = BackupEntity.Create(ResourceNames.RegistryCleaner, 1);
        var kept = BackupEntity.Create(ResourceNames.RegistryCleaner, 1);
        store.Add(deleted, [BackupDataEntity.CreateFile("/deleted", [1])]);
        store.Add(kept, [BackupDataEntity.CreateFile("/kept", [2])]);

        store.Delete(deleted.RowId);
        // Deleting an id that does not exist must leave the kept backup and its item in place.
        store.Delete(kept.RowId + 100);

        Assert.Equal([kept.RowId], store.GetAll().Select(backup => backup.RowId));
        Assert.Empty(store.GetData(deleted.RowId));
        Assert.Equal("/kept", Assert.Single(store.GetData(kept.RowId)).FullPath);
    }

    /// <summary>
    /// Each row fixes the exact bytes DataToByteArray must produce for its kind. These are the
    /// bytes the registry is given back on restore.
    /// </summary>
    [Theory]
    [InlineData(RegistryValueKind.String, "ab", new byte[] { 97, 0, 98, 0, 0, 0 })]
    [InlineData(RegistryValueKind.MultiString, "a\nb", new byte[] { 97, 0, 0, 0, 98, 0, 0, 0, 0, 0 })]
    [InlineData(RegistryValueKind.DWord, "258", new byte[] { 2, 1, 0, 0 })]
    [InlineData(RegistryValueKind.QWord, "1", new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 })]
    [InlineData(RegistryValueKind.Binary, "0AFF", new byte[] { 10, 255 })]
    public void A_value_is_written_back_as_the_bytes_the_registry_keeps(RegistryValueKind kind, string text, byte[] bytes)
    {
        Assert.Equal(bytes, RegistryDataConverter.DataToByteArray(text, kind));
    }

    [Fact]
    public void A_backup_is_listed_under_the_text_of_its_tool()
    {
        // The RowId set here becomes the row's Id. The tool name is shown through its language
        // text, the count through TotalCount, and the row is not marked as a system restore.
        var row = RestorableEntity.FromBackup(BackupEntity.Create(ResourceNames.RegistryCleaner, 4) with { RowId = 9 });

        Assert.Equal((9, Mibetix.Common.Wpf.Core.Language.Application.RegistryCleaner, 4L, false), (row.Id, row.GroupType, row.TotalCount, row.IsSystemRestore));
    }

    [Fact]
    public void System_restore_reads_as_off_where_WMI_cannot_be_read()
    {
        // This relies on running where WMI cannot be read, so the checker must answer false
        // instead of throwing.
        Assert.False(SystemRestoreChecker.IsSystemRestoreEnabled());
    }
}
