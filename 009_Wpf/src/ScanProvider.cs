public sealed partial class ScanProvider : SqliteDatabase
{
    #region Fields

    private readonly CleanerKind _options;
    private readonly bool _includeHidden;
    private readonly ScanStore _store;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// Order matters: the key and path must be set before Open, and the database is opened and
    /// started before tables are created.
    /// </summary>
    public ScanProvider(CleanerKind options, bool includeHidden)
    {
        _options = options;
        _includeHidden = includeHidden;
        EncryptionKey = ResourceStrings.GetString(91628303);
        DatabasePath = ResourceStrings.GetString(91628265);
        Open();
        Start();
        CreateTables();
        // The store is built last, after the database tables exist.
        _store = new ScanStore(options, includeHidden);
    }

    #endregion
}
