using System.Windows.Controls;

public sealed partial class StartupOptions : ScanBase
{
    public StartupOptions()
    {
        base.cvi = StringLookup.Get(-1834245721);
        base.cvm = StringLookup.Get(-1834248837);
        base.cvj = StringLookup.Get(-1834245817);
        base.cvl = StringLookup.Get(-1834249121);
        // The base fields are set before cvp and bev run.
        this.cvp();
        this.bev();
    }

    /// <summary>
    /// Opens the database, its folder made by cvp, and creates the store's table.
    /// </summary>
    private void bev() { bhs(); eak(); }
}
