using System.Text.Json;
using Microsoft.Data.Sqlite;
using Mibetix.Common.Database.Entity;

public abstract partial class ScanBase : IDisposable
{
    #region Protected Variable

    protected SqliteConnection connection;
    protected bool isInitialized;

    protected string databasePath = DictionaryExtensions.GetDatabasePath();

    protected string errorMessage = string.Empty;
    protected string statusText = string.Empty;
    protected string keyColumnName = "-a";
    protected string valueColumnName = "t_";

    protected string
        tableName = "main.ProgramSetting"; //Table name

    protected string lastCommand = string.Empty;

    /// <summary>
    /// Set by the stores; the database is not encrypted, so they are kept and not used.
    /// </summary>
    protected string signatureField = string.Empty;
    protected string fileExtension = string.Empty;

    /// <summary>
    /// What the store is, as the stores name it; nothing reads them back.
    /// </summary>
    protected string Title { get; set; } = string.Empty;

    protected string Description { get; set; } = string.Empty;

    #endregion

    #region Constructor

    protected ScanBase()
    {
        // The connection is created without a connection string and must be configured before it
        // is opened.
        connection = new SqliteConnection();
    }

    #endregion

    #region Destructor

    public virtual void Dispose()
    {
        // The connection is closed first, then disposed.
        CloseConnection();
        connection.Dispose();
        GC.Collect();
        GC.SuppressFinalize(this);
    }

    #endregion

    protected void CloseConnection()
    {
        if (connection.State != System.Data.ConnectionState.Closed)
            connection.Close();
    }

    /// <summary>
    /// Opens the database, creating its folder first.
    /// </summary>
    protected void OpenDatabase()
    {
        CreateDatabaseFolder();
        OpenConnection();
    }

    /// <summary>
    /// Creates the folder of the database file.
    /// </summary>
    protected void CreateDatabaseFolder() => System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(databasePath)!);

    /// <summary>
    /// Opens the database file, which SQLite creates when it is missing.
    /// </summary>
    protected void OpenConnection()
    {
        connection.ConnectionString = new SqliteConnectionStringBuilder { DataSource = databasePath }.ToString();
        connection.Open();
        isInitialized = true;
    }

    /// <summary>
    /// Creates the store's table, named after its class: a row holds one entity as JSON.
    /// </summary>
    protected void CreateStoreTable() => CreateTable(GetType().Name);

    /// <summary>
    /// SQLite's limit on the values of one statement.
    /// </summary>
    protected const int MaxParameters = 32766;

    /// <summary>
    /// Creates a table of entities: a row holds one entity as JSON. A store with several kinds of
    /// rows names a table after each.
    /// </summary>
    protected void CreateTable(string table) => Command($"CREATE TABLE IF NOT EXISTS \"{table}\" (RowId INTEGER PRIMARY KEY, Value TEXT NOT NULL)").ExecuteNonQuery();

    protected List<T> ReadRows<T>(string? table = null) where T : BaseEntity
    {
        List<T> rows = [];
        using var reader = Command($"SELECT RowId, Value FROM \"{table ?? GetType().Name}\" ORDER BY RowId").ExecuteReader();
        while (reader.Read())
        {
            T row = JsonSerializer.Deserialize<T>(reader.GetString(1))!;
            row.RowId = reader.GetInt32(0);
            rows.Add(row);
        }

        return rows;
    }

    /// <summary>
    /// Stores the rows with one INSERT, each value a parameter.
    /// </summary>
    protected void InsertRows<T>(IEnumerable<T> rows, string? table = null) where T : BaseEntity
    {
        var values = rows.Select(row => JsonSerializer.Serialize(row)).ToList();
        if (values.Count == 0) return;
        var command = Command($"INSERT INTO \"{table ?? GetType().Name}\" (Value) VALUES " + string.Join(", ", values.Select((_, index) => $"($v{index})")));
        for (int index = 0; index < values.Count; index++) command.Parameters.AddWithValue($"$v{index}", values[index]);
        command.ExecuteNonQuery();
    }

    protected void UpdateRow<T>(int rowId, T row, string? table = null) where T : BaseEntity
    {
        var command = Command($"UPDATE \"{table ?? GetType().Name}\" SET Value = $value WHERE RowId = $rowId");
        command.Parameters.AddWithValue("$value", JsonSerializer.Serialize(row));
        command.Parameters.AddWithValue("$rowId", rowId);
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Deletes the stored rows among these, found by their RowId; a row never stored has none.
    /// </summary>
    protected void DeleteRows(IEnumerable<BaseEntity> rows, string? table = null)
    {
        foreach (var row in rows)
        {
            var command = Command($"DELETE FROM \"{table ?? GetType().Name}\" WHERE RowId = $rowId");
            command.Parameters.AddWithValue("$rowId", row.RowId);
            command.ExecuteNonQuery();
        }
    }

    protected SqliteCommand Command(string text)
    {
        var command = connection.CreateCommand();
        command.CommandText = lastCommand = text;
        return command;
    }
}
