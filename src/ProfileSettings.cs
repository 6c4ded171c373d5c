public sealed class ProfileSettings : ScanBase
{
    public ProfileSettings()
    {
        Title = StringLookup.Get(-1834243868);
        Category = StringLookup.Get(-1834248837);
        Description = StringLookup.Get(-1834243961);
        IconPath = StringLookup.Get(-1834249121);
        // Runs after the display fields are set, and scan initialization runs before the settings
        // load.
        InitializeScan();
        LoadSettings();
    }

    // NamedBase's names and its two calls, as this store names them.
    private string Category { get => tableName; set => tableName = value; }

    private string IconPath { get => valueColumnName; set => valueColumnName = value; }

    private void InitializeScan() { CreateDatabaseFolder(); OpenConnection(); }

    private void LoadSettings() => CreateStoreTable();
}
