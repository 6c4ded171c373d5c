using Mibetix.Common.Database.Entity;
using System.Collections.Concurrent;


public partial class ScanSession : IDisposable
{
    #region Fields

    private EventHandler? _scanStarted;
    private EventHandler? _scanFinished;
    private EventHandler? _scanFileCompleted;

    /// <summary>
    /// Public mutable counters, reset to zero at the end of the constructor after the provider has
    /// started a scan.
    /// </summary>
    public long FileCount = 0L;
    public long ByteCount = 0L;
    public long DirectoryCount = 0L;
    public long ErrorCount = 0L;

    public ScanEntity CurrentScan;

    protected readonly CleanerKind Options;
    protected readonly bool IncludeHidden;

    protected readonly ConcurrentBag<ScanDataEntity> ScanData;
    protected readonly HomeViewModel? Host;

    protected readonly ScanProvider Provider;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// homeViewModel is declared nullable but dereferenced at once; passing null throws
    /// NullReferenceException before the provider is created.
    /// </summary>
    public ScanSession(HomeViewModel? homeViewModel, CleanerKind opts, bool includeHidden = false)
    {
        Options = opts;
        IncludeHidden = includeHidden;
        ScanData = [];
        Host = homeViewModel;
        // The handler stays attached after Dispose, so the host keeps this session reachable until
        // it is unsubscribed.
        Host!.UpdateNotifications	+= PrivateHomeViewModel_UpdateNotifications;

        Provider = new ScanProvider(Options, IncludeHidden);
        // Starting the scan here means every session owns an open provider, which Dispose
        // releases.
        CurrentScan = Provider.Start(default);
        FileCount = 0L;
        ByteCount = 0L;
        DirectoryCount = 0L;
        ErrorCount = 0L;
    }

    #endregion

    #region Virtual Methods(s)

    public virtual void Dispose()
    {
        Provider.Dispose();
        GC.SuppressFinalize(this);
    }

    #endregion
}
