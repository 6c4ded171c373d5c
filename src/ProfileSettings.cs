public sealed class ProfileSettings : ScanBase
{
    public ProfileSettings()
    {
        Title = StringLookup.Get(-1834243868);
        tableName = StringLookup.Get(-1834248837);
        Description = StringLookup.Get(-1834243961);
        valueColumnName = StringLookup.Get(-1834249121);
        // Runs after the display fields are set, and the database opens before its table is
        // made.
        OpenDatabase();
        CreateStoreTable();
    }
}
