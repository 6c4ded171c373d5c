using System;
using System.ComponentModel;

public abstract partial class ScanViewModel : ViewModelBase
{
    private readonly System.Windows.Threading.DispatcherTimer timer;

    protected ScanSession Session;

    private LicenseInfo licenseEntity;
    private System.Windows.Style automaticUpdateStyle;
    private System.Windows.Style automaticMaintenanceStyle;
    private string lastScanDate;
    private long scanCount;
    private bool isScanning;
    private bool isCanceling;
    private bool isResultSuccess;
    private bool isResultFailure;
    private bool isRepairModeVisible;
    private long resultCount;
    private long resultFixedCount;
    private long totalResultFixedCount;
    private bool isDriveSpaceVisible;
    private string driveSpace;
    private string freedDriveSpace;
    private string totalFreedDriveSpace;
    private bool isRepairing;
    private bool isRepairSuccess;
    private string scanTypeName;
    private bool isRestoreCenterVisible;
    private bool hasScanTypeNotification;
    private bool hasConfigurationNotification;
    private bool hasAboutNotification;

    protected ScanViewModel(ad a,
                            ScanSession m) : base(a)
    {
        // The timer ticks roughly three times a second (333.33 ms), so progress bound to it
        // refreshes without waking the UI thread on every scanned item.
        timer = new System.Windows.Threading.DispatcherTimer()
        {
            Interval = TimeSpan.FromMilliseconds(333.33),
        };
        timer.Tick += awc;

        Session = m;
        // The view model subscribes to the session's events here; a session outlives no handler it
        // was given, so replacing Session needs these three handlers moved with it.
        Session.dmr += awd;
        Session.dms += awn;
        Session.dmt += awe;

        // The license is read once at construction; a later change reaches this view only if
        // LicenseEntity is set again.
        LicenseEntity = cw.LicenseEntity;

        // Both styles are looked up with the same resource key, so they start out identical; a
        // missing key or a resource of another type yields null through the "as" cast rather than
        // an exception.
        AutomaticUpdateStyle = System.Windows.Application.Current.Resources[ResourceLookup.bev(2041948769)] as System.Windows.Style;
        AutomaticMaintenanceStyle = System.Windows.Application.Current.Resources[ResourceLookup.bev(2041948769)] as System.Windows.Style;
        // A session with no previous scan shows the "none" text instead of formatting a default
        // date.
        LastScanDate = Session.LastScan.LastScanCount == 0L ? Mibetix.Common.Wpf.Core.Language.License.None : TypeKeys.cgj(Session.LastScan.LastScanDate);
        ScanCount = 0L;
        IsScanning = false;
        IsCanceling = false;
        IsResultSuccess = false;
        IsResultFailure = false;
        // Repair mode, drive-space figures and the restore center are each shown only for
        // particular scan types, so exactly which panels appear follows from the session's scan
        // type.
        IsRepairModeVisible = dk.alz() == cf.SystemRepair;
        ResultCount = 0L;
        ResultFixedCount = 0L;
        // Running totals come from the last stored scan, while the per-run counters above start at
        // zero.
        TotalResultFixedCount = Session.LastScan.TotalResultFixedCount;
        IsDriveSpaceVisible = dk.alz() == cf.DriveCleaner;
        DriveSpace = string.Empty;
        FreedDriveSpace = string.Empty;
        TotalFreedDriveSpace = kb.bun(Session.LastScan.TotalFreedDriveSpace, 0);
        IsRestoreCenterVisible = dk.alz() == cf.RegistryCleaner || dk.alz() == cf.MalwareCleaner;
        IsRepairing = false;
        IsRepairSuccess = false;

        // Called before the commands exist, so anything it does must not rely on the command
        // properties being set.
        awd();

        HasConfigurationNotification = false;
        HasAboutNotification = false;

        // Cancel, scan and repair carry can-execute predicates; the show commands pass null and
        // are therefore always enabled.
        CancelCommand = new RelayCommand(awc, drm);
        ScanCommand = new RelayCommand(awd, drn);
        RepairCommand = new RelayCommand(awn, dro);

        ShowScanTypeCommand = new RelayCommand(awe, null);
        ShowScanCategoryCommand = new RelayCommand(awf, null);
        ShowAboutCommand = new RelayCommand(awg, null);
        ShowLicenseCommand = new RelayCommand(awh, null);
        ShowRestoreCenterCommand = new RelayCommand(awi, null);
        ShowConfigurationCommand = new RelayCommand(awj, null);
        ShowUpdateCommand = new RelayCommand(awk, null);
    }

    /// <summary>
    /// Every property below follows one pattern: assign only on change, then raise a change
    /// notification, so rebinding the same value triggers no UI update.
    /// </summary>
    public LicenseInfo LicenseEntity
    {
        get => licenseEntity;
        set
        {
            if (licenseEntity != value)
            {
                licenseEntity = value;
                blr(ResourceLookup.bev(2041957778));
            }
        }
    }

    public System.Windows.Style AutomaticUpdateStyle
    {
        get => automaticUpdateStyle;
        set
        {
            // Equals is used for styles because they are reference types without an overloaded
            // equality operator.
            if (!Equals(automaticUpdateStyle,
                        value))
            {
                automaticUpdateStyle = value;
                blr(ResourceLookup.bev(2041948789));
            }
        }
    }

    public System.Windows.Style AutomaticMaintenanceStyle
    {
        get => automaticMaintenanceStyle;
        set
        {
            if (!Equals(automaticMaintenanceStyle,
                        value))
            {
                automaticMaintenanceStyle = value;
                blr(ResourceLookup.bev(2041949072));
            }
        }
    }

    public string LastScanDate
    {
        get => lastScanDate;
        set
        {
            if (lastScanDate != value)
            {
                lastScanDate = value;
                blr(ResourceLookup.bev(2041925471));
            }
        }
    }

    public long ScanCount
    {
        get => scanCount;
        set
        {
            if (scanCount != value)
            {
                scanCount = value;
                blr(ResourceLookup.bev(2041949104));
            }
        }
    }

    public bool IsScanning
    {
        get => isScanning;
        set
        {
            if (isScanning != value)
            {
                isScanning = value;
                blr(ResourceLookup.bev(2041949120));
            }
        }
    }

    public bool IsCanceling
    {
        get => isCanceling;
        set
        {
            if (isCanceling != value)
            {
                isCanceling = value;
                blr(ResourceLookup.bev(2041949137));
            }
        }
    }

    public bool IsResultSuccess
    {
        get => isResultSuccess;
        set
        {
            if (isResultSuccess != value)
            {
                isResultSuccess = value;
                blr(ResourceLookup.bev(2041949155));
            }
        }
    }

    public bool IsResultFailure
    {
        get => isResultFailure;
        set
        {
            if (isResultFailure != value)
            {
                isResultFailure = value;
                blr(ResourceLookup.bev(2041949177));
            }
        }
    }

    public bool IsRepairModeVisible
    {
        get => isRepairModeVisible;
        set
        {
            if (isRepairModeVisible != value)
            {
                isRepairModeVisible = value;
                blr(ResourceLookup.bev(2041948943));
            }
        }
    }

    public long ResultCount
    {
        get => resultCount;
        set
        {
            if (resultCount != value)
            {
                resultCount = value;
                blr(ResourceLookup.bev(2041948969));
            }
        }
    }

    public long ResultFixedCount
    {
        get => resultFixedCount;
        set
        {
            if (resultFixedCount != value)
            {
                resultFixedCount = value;
                blr(ResourceLookup.bev(2041948987));
            }
        }
    }

    public long TotalResultFixedCount
    {
        get => totalResultFixedCount;
        set
        {
            if (totalResultFixedCount != value)
            {
                totalResultFixedCount = value;
                blr(ResourceLookup.bev(2041924857));
            }
        }
    }

    public bool IsDriveSpaceVisible
    {
        get => isDriveSpaceVisible;
        set
        {
            if (isDriveSpaceVisible != value)
            {
                isDriveSpaceVisible = value;
                blr(ResourceLookup.bev(2041949010));
            }
        }
    }

    public string DriveSpace
    {
        get => driveSpace;
        set
        {
            if (driveSpace != value)
            {
                driveSpace = value;
                blr(ResourceLookup.bev(2041949036));
            }
        }
    }

    public string FreedDriveSpace
    {
        get => freedDriveSpace;
        set
        {
            if (freedDriveSpace != value)
            {
                freedDriveSpace = value;
                blr(ResourceLookup.bev(2041949053));
            }
        }
    }

    public string TotalFreedDriveSpace
    {
        get => totalFreedDriveSpace;
        set
        {
            if (totalFreedDriveSpace != value)
            {
                totalFreedDriveSpace = value;
                blr(ResourceLookup.bev(2041924629));
            }
        }
    }

    public bool IsRepairing
    {
        get => isRepairing;
        set
        {
            if (isRepairing != value)
            {
                isRepairing = value;
                blr(ResourceLookup.bev(2041948307));
            }
        }
    }

    public bool IsRepairSuccess
    {
        get => isRepairSuccess;
        set
        {
            if (isRepairSuccess != value)
            {
                isRepairSuccess = value;
                blr(ResourceLookup.bev(2041948325));
            }
        }
    }

    public string ScanTypeName
    {
        get => scanTypeName;
        set
        {
            if (scanTypeName != value)
            {
                scanTypeName = value;
                blr(ResourceLookup.bev(2041948347));
            }
        }
    }

    public bool IsRestoreCenterVisible
    {
        get => isRestoreCenterVisible;
        set
        {
            if (isRestoreCenterVisible != value)
            {
                isRestoreCenterVisible = value;
                blr(ResourceLookup.bev(2041948366));
            }
        }
    }

    public bool HasScanTypeNotification
    {
        get => hasScanTypeNotification;
        set
        {
            if (hasScanTypeNotification != value)
            {
                hasScanTypeNotification = value;
                blr(ResourceLookup.bev(2041948395));
            }
        }
    }

    public bool HasConfigurationNotification
    {
        get => hasConfigurationNotification;
        set
        {
            if (hasConfigurationNotification != value)
            {
                hasConfigurationNotification = value;
                blr(ResourceLookup.bev(2041948169));
            }
        }
    }

    public bool HasAboutNotification
    {
        get => hasAboutNotification;
        set
        {
            if (hasAboutNotification != value)
            {
                hasAboutNotification = value;
                blr(ResourceLookup.bev(2041948204));
            }
        }
    }

    public RelayCommand CancelCommand { get; }
    public RelayCommand ScanCommand { get; }
    public RelayCommand RepairCommand { get; }
    public RelayCommand ShowScanTypeCommand { get; }
    public RelayCommand ShowScanCategoryCommand { get; }
    public RelayCommand ShowAboutCommand { get; }
    public RelayCommand ShowLicenseCommand { get; }
    public RelayCommand ShowRestoreCenterCommand { get; }
    public RelayCommand ShowConfigurationCommand { get; }
    public RelayCommand ShowUpdateCommand { get; }

    /// <summary>
    /// Closing while a scan or repair runs asks for confirmation; declining cancels the close, and
    /// accepting stops the work first.
    /// </summary>
    public override void OnWindowClosing(
        object     a,
        CancelEventArgs m)
    {
        if (IsScanning ||
            IsRepairing)
        {
            if (b.l1IIlllli1Iii.dzd(cmb,
                                    Mibetix.Common.Wpf.Core.Language.Confirmation.CloseApplication))
            {
                awe();

                // The fixed two-second pause gives the stopped work time to wind down before the
                // window closes; the UI thread is blocked for that time.
                System.Threading.Thread.Sleep(2000);

                return;
            }

            m.Cancel = true;
        }
    }
}
