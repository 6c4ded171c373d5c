using Mibetix.Common.Database.Entity;
using System;
using System.Collections.Concurrent;

public partial class ScanSession : IDisposable
{
    public long ScannedCount;
    public long FoundCount;
    public long FixedCount;
    public long FreedCount;
    public ScanEntity LastScan;

    protected readonly cf ScanType;
    protected readonly bool IsQuiet;
    protected readonly ConcurrentBag<ScanDataEntity> ScanDataItems;
    protected readonly hb Notifier;
    protected readonly ec Worker;

    /// <summary>
    /// The notifier subscription and worker are created here; Dispose releases the worker but does
    /// not unsubscribe from the notifier.
    /// </summary>
    public ScanSession(hb     a,
                       cf m,
                       bool  x = false)
    {
        ScanType = m;
        IsQuiet = x;
        ScanDataItems = new ConcurrentBag<ScanDataEntity>();
        Notifier = a;

        Notifier.dmv += __n3088f0ebfd092ff7b59606d3;
        Worker = new ec(ScanType,
                        IsQuiet);
        // The previous scan record is loaded before the counters reset, so LastScan reflects
        // history rather than this run.
        LastScan = Worker.arw(null);
        ScannedCount = 0L;
        FoundCount = 0L;
        FixedCount = 0L;
        FreedCount = 0L;
    }

    public virtual void Dispose()
    {
        Worker.Dispose();

        GC.SuppressFinalize(this);
    }
}
