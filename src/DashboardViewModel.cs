/// <summary>
/// The scan window's model: the scan of the tool that the command line names, the drive cleaner's
/// over its rules, the other cleaners' over none.
/// </summary>
public sealed class DashboardViewModel : ScanViewModelBase
{
    /// <summary>
    /// Heard by every tool-run panel (ApplicationScanPanel.OnUpdate); nothing raises it.
    /// </summary>
    public static event Action<object?> Updated;

    public DashboardViewModel(BaseWindow owner) : base(owner, CreateProcessor(CleanerSettings.GetCleanerType()))
    {
    }

    private static ScanProcessor CreateProcessor(ResourceNames tool) =>
        tool == ResourceNames.DriveCleaner ? new DiskCleanerScan(new ScanHost(tool)) : new ScanProcessor(new ScanHost(tool), tool);
}
