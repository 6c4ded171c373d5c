#region ProgressReport
internal sealed partial class ProgressReport : ScanBase
{
    private readonly int _mode;
    private readonly ProgressTracker _tracker;

    public ProgressReport(ScanTarget target, bool isLiveScan) : base()
    {
        Title = $"Scaning quarantine: {target}...";
        Description = "QuarantineManager";

        // The live flag is stored as 1 or 0.
        _mode = isLiveScan ? 1 : 0;

        _tracker = new ProgressTracker();

        // The database opens and its table is made once the tracker exists, so both can use it.
        OpenDatabase();
        CreateStoreTable();
    }
}
#endregion
