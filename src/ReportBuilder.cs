using System.Text.Json;
using Mibetix.Common.Database.Entity;

/// <summary>
/// The backups of the repairs, in the program's database: a backup and the items it keeps, each
/// item's content (a file's bytes) as a blob beside it. The restore centre lists, restores and
/// deletes them.
/// </summary>
public sealed class ReportBuilder : ScanBase
{
    /// <summary>
    /// The store holds every tool's backups; the tool and hidden flag of the scan that builds it
    /// are not needed.
    /// </summary>
    public ReportBuilder(ResourceNames source, bool hiddenMode)
    {
        CreateDatabaseFolder();
        OpenConnection();
        CreateTable(nameof(BackupEntity));
        Command($"CREATE TABLE IF NOT EXISTS \"{nameof(BackupDataEntity)}\" (RowId INTEGER PRIMARY KEY, BackupRowId INTEGER NOT NULL, Value TEXT NOT NULL, Content BLOB NOT NULL)").ExecuteNonQuery();
    }

    /// <summary>
    /// Stores a backup and its items in one transaction, and gives them their ids.
    /// </summary>
    public void Add(BackupEntity backup, IEnumerable<BackupDataEntity> data)
    {
        using var transaction = connection.BeginTransaction();
        InsertRows([backup], nameof(BackupEntity));
        backup.RowId = (int)(long)Command("SELECT last_insert_rowid()").ExecuteScalar()!;
        foreach (var item in data)
        {
            item.BackupRowId = backup.RowId;
            var command = Command($"INSERT INTO \"{nameof(BackupDataEntity)}\" (BackupRowId, Value, Content) VALUES ($backupRowId, $value, $content)");
            command.Parameters.AddWithValue("$backupRowId", backup.RowId);
            command.Parameters.AddWithValue("$value", JsonSerializer.Serialize(item with { Content = [] }));
            command.Parameters.AddWithValue("$content", item.Content);
            command.ExecuteNonQuery();
            item.RowId = (int)(long)Command("SELECT last_insert_rowid()").ExecuteScalar()!;
        }

        transaction.Commit();
    }

    /// <summary>
    /// Every tool's backups, the newest first.
    /// </summary>
    public List<BackupEntity> GetAll() => ReadRows<BackupEntity>(nameof(BackupEntity)).OrderByDescending(backup => backup.CreationDate).ToList();

    public List<BackupDataEntity> GetData(int rowId)
    {
        var command = Command($"SELECT RowId, Value, Content FROM \"{nameof(BackupDataEntity)}\" WHERE BackupRowId = $backupRowId ORDER BY RowId");
        command.Parameters.AddWithValue("$backupRowId", rowId);
        List<BackupDataEntity> data = [];
        using var reader = command.ExecuteReader();
        while (reader.Read())
        {
            data.Add(JsonSerializer.Deserialize<BackupDataEntity>(reader.GetString(1))! with { RowId = reader.GetInt32(0), Content = (byte[])reader[2] });
        }

        return data;
    }

    /// <summary>
    /// Deletes a backup: its items, then the backup itself.
    /// </summary>
    public void Delete(int rowId)
    {
        var command = Command($"DELETE FROM \"{nameof(BackupDataEntity)}\" WHERE BackupRowId = $backupRowId");
        command.Parameters.AddWithValue("$backupRowId", rowId);
        command.ExecuteNonQuery();
        DeleteRows([new BackupEntity { RowId = rowId }], nameof(BackupEntity));
    }

    /// <summary>
    /// Writes a backup's items back: a file gets its folder and its bytes, a registry key or value
    /// is written back.
    /// </summary>
    public void Restore(int rowId)
    {
        foreach (var item in GetData(rowId))
        {
            if (item.SystemObjectType == SystemObjectKind.File)
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(item.FullPath)!);
                System.IO.File.WriteAllBytes(item.FullPath, item.Content);
            }
            else
            {
                item.ToRegistryEntity().Write();
            }
        }
    }
}
