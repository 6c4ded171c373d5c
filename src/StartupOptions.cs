using System.Windows.Controls;

public sealed partial class StartupOptions : ScanBase
{
    public StartupOptions()
    {
        base.signatureField = StringLookup.Get(-1834245721);
        base.cvm = StringLookup.Get(-1834248837);
        base.fileExtension = StringLookup.Get(-1834245817);
        base.cvl = StringLookup.Get(-1834249121);
        // The base fields are set before CreateDatabaseFolder and bev run.
        this.CreateDatabaseFolder();
        this.bev();
    }

    /// <summary>
    /// Opens the database, its folder made by CreateDatabaseFolder, and creates the store's table.
    /// </summary>
    private void bev() { OpenConnection(); CreateStoreTable(); }
}
