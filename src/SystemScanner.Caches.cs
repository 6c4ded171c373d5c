using Mibetix.Common.Database.Entity;
using System.Collections.Concurrent;

#region SystemScanner

public sealed partial class SystemScanner : ScanBase
{
    #region Properties

    private readonly bool _isLiveScan;
    #endregion

    #region Static Properties

    private static readonly Lock _includedLock = new();
    private static readonly Lock _itemsLock = new();
    private static readonly Lock _modelsLock = new();
    private static readonly Lock _managerLock = new();
    private static readonly Lock _uninstallLock = new();
    #endregion

    #region Life
    /// <summary>
    /// These bags are static, so every scanner instance reads and fills the same cached
    /// collections; each has a matching lock declared above.
    /// </summary>
    private static readonly ConcurrentBag<SystemManagerIncludedEntity> _includedItems = [];
    private static readonly ConcurrentBag<ScanDataEntity> _scanItems = [];
    private static readonly ConcurrentBag<LicenseInfo> _itemModels = [];
    private static readonly ConcurrentBag<SystemManagerEntity> _systemManagerEntities = [];
    private static readonly ConcurrentBag<UninstallManagerEntity> _uninstallManagerEntities = [];

    /// <summary>
    /// The refresh flags start as true so the first scan in the process fills every cache.
    /// </summary>
    private static bool _refreshIncluded = true;
    private static bool _refreshItems = true;
    private static bool _refreshModels = true;
    private static bool _refreshEntities = true;
    /// <summary>
    /// Detected once when the type initializes; the public setter lets callers override the
    /// detected value later without rerunning detection.
    /// </summary>
    private static bool _isUcpdEnabled = DetectUcpd();
    #endregion

    #region Get/set

    public static bool IsUcpdEnabled
    {
        get => _isUcpdEnabled;
        set => _isUcpdEnabled = value;
    }
    #endregion

    /// <summary>
    /// User Choice Protection is on when its driver service (UCPD) is installed and not disabled,
    /// which a Start value of 4 would mean.
    /// </summary>
    private static bool DetectUcpd()
    {
        // Elsewhere there is no registry, and no such driver.
        if (!OperatingSystem.IsWindows()) return false;
        using Microsoft.Win32.RegistryKey service = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\UCPD");
        return service?.GetValue("Start") is int start && start != 4;
    }

    #region Override
    public override void Dispose()
    {
        base.Dispose();

        // The finalizer is suppressed after base disposal, so nothing is left for the finalizer to
        // clean up.
        GC.SuppressFinalize(this);
    }
    #endregion
}
#endregion
