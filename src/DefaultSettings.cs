public sealed partial class DefaultSettings : ScanBase
{
    /// <summary>
    /// Assigns the inherited field, table, extension and column names before OpenDatabase and
    /// CreateStoreTable are called.
    /// </summary>
    public DefaultSettings()
    {
        signatureField = ResourceLookup.GetString(2041924345);
        tableName = ResourceLookup.GetString(2041937437);
        fileExtension = ResourceLookup.GetString(2041924121);
        valueColumnName = ResourceLookup.GetString(2041937665);

        OpenDatabase();
        CreateStoreTable();
    }
}
