using System.Text.Json;
using Mibetix.Common.Database.Entity;

/// <summary>
/// The backups of one tool's repairs, in the program's database: a backup and the items it keeps,
/// each item's content (a file's bytes) as a blob beside it.
/// </summary>
public sealed class ReportBuilder : ScanBase
{
    private readonly ResourceNames source;

    public ReportBuilder(ResourceNames source, bool includeAll)
    {
        this.source = source;
        cvp();
        bhs();
        CreateTable(nameof(BackupEntity));
        Command($"CREATE TABLE IF NOT EXISTS \"{nameof(BackupDataEntity)}\" (RowId INTEGER PRIMARY KEY, BackupRowId INTEGER NOT NULL, Value TEXT NOT NULL, Content BLOB NOT NULL)").ExecuteNonQuery();
    }

    public void Add(BackupEntity backup, IEnumerable<BackupDataEntity> data)
    {
        InsertRows([backup], nameof(BackupEntity));
        long backupRowId = (long)Command("SELECT last_insert_rowid()").ExecuteScalar()!;
        foreach (var item in data)
        {
            var command = Command($"INSERT INTO \"{nameof(BackupDataEntity)}\" (BackupRowId, Value, Content) VALUES ($backupRowId, $value, $content)");
            command.Parameters.AddWithValue("$backupRowId", backupRowId);
            command.Parameters.AddWithValue("$value", JsonSerializer.Serialize(item with { BackupRowId = (int)backupRowId, Content = [] }));
            command.Parameters.AddWithValue("$content", item.Content);
            command.ExecuteNonQuery();
        }
    }

    public List<BackupEntity> GetBackups() => ReadRows<BackupEntity>(nameof(BackupEntity)).Where(backup => backup.ApplicationType == source).ToList();

    public List<BackupDataEntity> GetBackupData(BackupEntity backup)
    {
        var command = Command($"SELECT RowId, Value, Content FROM \"{nameof(BackupDataEntity)}\" WHERE BackupRowId = $backupRowId ORDER BY RowId");
        command.Parameters.AddWithValue("$backupRowId", backup.RowId);
        List<BackupDataEntity> data = [];
        using var reader = command.ExecuteReader();
        while (reader.Read())
        {
            data.Add(JsonSerializer.Deserialize<BackupDataEntity>(reader.GetString(1))! with { RowId = reader.GetInt32(0), Content = (byte[])reader[2] });
        }

        return data;
    }
}
