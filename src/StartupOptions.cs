using System.Windows.Controls;

public sealed partial class StartupOptions : ScanBase
{
    public StartupOptions()
    {
        base.signatureField = StringLookup.Get(-1834245721);
        base.tableName = StringLookup.Get(-1834248837);
        base.fileExtension = StringLookup.Get(-1834245817);
        base.valueColumnName = StringLookup.Get(-1834249121);
        // The base fields are set before CreateDatabaseFolder and OpenStore run.
        this.CreateDatabaseFolder();
        this.OpenStore();
    }

    /// <summary>
    /// Opens the database, its folder made by CreateDatabaseFolder, and creates the store's table.
    /// </summary>
    private void OpenStore() { OpenConnection(); CreateStoreTable(); }
}
