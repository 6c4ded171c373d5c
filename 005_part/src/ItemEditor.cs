using BaseController = ScanBase;

public sealed partial class ItemEditor : BaseController
{
    private readonly ScanTarget SystemDisk;
    private readonly bool EnableDesktopProtection;
    private readonly ProgressReport ModifierEntity;
    public ItemEditor(ScanTarget systemDisk, bool enableDesktopProtection)
    {
        this.SystemDisk = systemDisk;
        this.EnableDesktopProtection = enableDesktopProtection;
        this.Category = "DesktopSettings";
        this.Property = "DesktopProtectionTemporalStatus";
        // Category and Property are set before the Configure calls, and ModifierEntity is built
        // only after all three have run.
        this.ConfigureDefaultPairs();
        this.ConfigureProtectionPairs();
        this.ConfigureDesktopProtectedElements();
        this.ModifierEntity = new ProgressReport(systemDisk, enableDesktopProtection);
    }
}

/// <summary>
/// The editor's names over the store's title and description; its three steps make the folder,
/// open the database and create the table.
/// </summary>
public sealed partial class ItemEditor
{
    private string Category { get => Title; set => Title = value; }

    private string Property { get => Description; set => Description = value; }

    private void ConfigureDefaultPairs() => CreateDatabaseFolder();

    private void ConfigureProtectionPairs() => OpenConnection();

    private void ConfigureDesktopProtectedElements() => CreateStoreTable();
}
