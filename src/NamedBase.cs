/// <summary>
///     Provides the base for a scan that works on a named table.
/// </summary>
public abstract class NamedBase : ScanBase
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="NamedBase" /> class.
    /// </summary>
    /// <param name="table">The table name; when empty, the current one is kept.</param>
    /// <param name="message">The error message.</param>
    protected NamedBase(string? table, string message)
    {
        // A null or empty table keeps both the existing table name and the value column name. Only
        // a given table switches the value column to the looked-up name.
        tableName = !string.IsNullOrEmpty(table) ? table : tableName;
        errorMessage = message;
        statusText = StringLookup.Get(-1834249048);
        valueColumnName = !string.IsNullOrEmpty(table) ? StringLookup.Get(-1834249121) : valueColumnName;

        OpenDatabase();
        CreateStoreTable();
    }
}
