#region ProgressReport
internal sealed partial class ProgressReport : ScanBase
{
    private readonly int _mode;
    private readonly ProgressTracker _tracker;

    public ProgressReport(ScanTarget target, bool isLiveScan) : base()
    {
        Title = $"Scaning quarantine: {target}...";
        Source = "QuarantineManager";

        // The live flag is stored as 1 or 0.
        _mode = isLiveScan ? 1 : 0;

        _tracker = new ProgressTracker();

        // Initialize runs before Configure, and both run after the tracker exists, so they can use
        // it.
        Initialize();
        Configure();
    }
}
#endregion

/// <summary>
/// The quarantine's progress report over the program's database: its names over the store's
/// title and description; Initialize opens the database, Configure creates its table.
/// </summary>
internal sealed partial class ProgressReport
{
    private string Source { get => Description; set => Description = value; }

    private void Initialize()
    {
        cvp();
        bhs();
    }

    private void Configure() => eak();
}
