using Microsoft.Data.Sqlite;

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
}
