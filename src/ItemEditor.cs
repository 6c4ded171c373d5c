public sealed partial class ItemEditor : ScanBase
{
    private readonly ScanTarget SystemDisk;
    private readonly bool EnableDesktopProtection;
    private readonly ProgressReport ModifierEntity;
    public ItemEditor(ScanTarget systemDisk, bool enableDesktopProtection)
    {
        this.SystemDisk = systemDisk;
        this.EnableDesktopProtection = enableDesktopProtection;
        this.Title = "DesktopSettings";
        this.Description = "DesktopProtectionTemporalStatus";
        // Title and Description are set before the store calls, and ModifierEntity is built
        // only after all three have run.
        this.CreateDatabaseFolder();
        this.OpenConnection();
        this.CreateStoreTable();
        this.ModifierEntity = new ProgressReport(systemDisk, enableDesktopProtection);
    }
}
