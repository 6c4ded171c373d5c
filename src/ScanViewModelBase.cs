/*
 * View model for the scan and repair screen. The constructor subscribes to the processor's start,
 * progress and completion events, seeds the displayed figures from stored scan totals and the
 * cleaner type, and builds the commands. Scan and Repair set their busy flag on the UI thread and
 * then run the processor's work on a background task. Once a scan starts, a timer polls the
 * processor's counts about three times a second. Completion is handed to Invoke, which stops the
 * timer, takes one last reading, sets the outcome flags, clears the busy flags and asks WPF to
 * re-evaluate every command. Each property setter raises a change only when the value actually
 * differs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using App.Widgets;

/// <summary>
/// Base view model of the scan and repair screens.
/// </summary>
public abstract partial class ScanViewModelBase : ClosableViewModel
{
    #region Fields

    /// <summary>
    /// A DispatcherTimer ticks on the UI thread, so OnTimerTick can set bound properties directly.
    /// </summary>
    private readonly DispatcherTimer timer;
    /// <summary>
    /// This field is protected so derived screens work against the same processor and receive the
    /// same events.
    /// </summary>
    protected ScanProcessor ScanModel;
    private LicenseInfo licenseEntity;
    private Style automaticUpdateStyle;
    private Style automaticMaintenanceStyle;
    private string lastScanDate;
    private long scanCount;
    private bool isScanning;
    /// <summary>
    /// Set by CancelOperation. While it is true, CanCancel returns false, and OnScanCompleted
    /// withholds the success and failure flags.
    /// </summary>
    private bool isCanceling;
    private bool isResultSuccess;
    private bool isResultFailure;
    private bool isRepairModeVisible;
    /// <summary>
    /// CanRepair reads this value, so a repair can only start after a reading has found at least
    /// one item.
    /// </summary>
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
    private readonly RelayCommand cancelCommand;
    private readonly RelayCommand scanCommand;
    private readonly RelayCommand repairCommand;
    private readonly RelayCommand showScanTypeCommand;
    private readonly RelayCommand showScanCategoryCommand;
    private readonly RelayCommand showAboutCommand;
    private readonly RelayCommand showLicenseCommand;
    private readonly RelayCommand showRestoreCenterCommand;
    private readonly RelayCommand showConfigurationCommand;
    private readonly RelayCommand showUpdateCommand;

    #endregion

    #region Constructors

    protected ScanViewModelBase(BaseWindow owner, ScanProcessor processor) : base(owner)
    {
        // An interval of 333.33 milliseconds gives roughly three refreshes each second.
        timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(333.33) };
        timer.Tick += OnTimerTick;

        ScanModel = processor;
        // The processor may raise these events from its background task, so OnScanStarted and
        // OnScanCompleted pass their work to Invoke.
        ScanModel.ScanStarted += OnScanStarted;
        ScanModel.ScanProgressChanged += OnScanProgressChanged;
        ScanModel.ScanCompleted += OnScanCompleted;

        LicenseEntity = LicenseContext.LicenseEntity;
        AutomaticUpdateStyle = Application.Current.Resources[StringLookup.Get(-1834270401)] as Style;
        AutomaticMaintenanceStyle = Application.Current.Resources[StringLookup.Get(-1834270401)] as Style;
        // A stored scan count of zero means no scan has finished yet, so the screen shows the
        // "none" text instead of a date.
        LastScanDate = ScanModel.Scan.LastScanCount == 0L
                       ? Mibetix.Common.Wpf.Core.Language.License.None
                       : DateFormatter.Format(ScanModel.Scan.LastScanDate);
        ScanCount = 0L;
        IsScanning = false;
        IsCanceling = false;
        IsResultSuccess = false;
        IsResultFailure = false;
        // These visibility flags depend only on the cleaner type, and the constructor sets them
        // once. They are not recomputed if that type changes later.
        IsRepairModeVisible = CleanerSettings.GetCleanerType() == ResourceNames.SystemRepair;
        ResultCount = 0L;
        ResultFixedCount = 0L;
        TotalResultFixedCount = ScanModel.Scan.TotalResultFixedCount;
        IsDriveSpaceVisible = CleanerSettings.GetCleanerType() == ResourceNames.DriveCleaner;
        DriveSpace = string.Empty;
        FreedDriveSpace = string.Empty;
        TotalFreedDriveSpace = SizeFormatter.Format(ScanModel.Scan.TotalFreedDriveSpace, 0);
        IsRestoreCenterVisible = CleanerSettings.GetCleanerType() == ResourceNames.RegistryCleaner ||
                                 CleanerSettings.GetCleanerType() == ResourceNames.MalwareCleaner;
        IsRepairing = false;
        IsRepairSuccess = false;
        // ScanTypeName must be set here, before any scan. Scan parses it back into a CleanerKind.
        UpdateScanType();
        HasConfigurationNotification = false;
        HasAboutNotification = false;

        // Each command's CanExecute predicate reads the busy flags. The predicates are only
        // re-evaluated when WPF requeries them, which OnScanCompleted forces.
        cancelCommand = new RelayCommand(Cancel, CanCancel);
        scanCommand = new RelayCommand(Scan, CanScan);
        repairCommand = new RelayCommand(Repair, CanRepair);
        showScanTypeCommand = new RelayCommand(ShowScanType, null);
        showScanCategoryCommand = new RelayCommand(ShowScanCategory, null);
        showAboutCommand = new RelayCommand(ShowAbout, null);
        showLicenseCommand = new RelayCommand(ShowLicense, null);
        showRestoreCenterCommand = new RelayCommand(ShowRestoreCenter, null);
        showConfigurationCommand = new RelayCommand(ShowConfiguration, null);
        showUpdateCommand = new RelayCommand(ShowUpdate, null);
    }

    #endregion

    #region Properties

    public LicenseInfo LicenseEntity
    {
        get
        {
            return licenseEntity;
        }
        set
        {
            if (licenseEntity != value)
            {
                licenseEntity = value;
                OnPropertyChanged(StringLookup.Get(-1834277172));
            }
        }
    }

    public Style AutomaticUpdateStyle
    {
        get
        {
            return automaticUpdateStyle;
        }
        set
        {
            if (!ReferenceEquals(automaticUpdateStyle, value))
            {
                automaticUpdateStyle = value;
                OnPropertyChanged(StringLookup.Get(-1834270429));
            }
        }
    }

    public Style AutomaticMaintenanceStyle
    {
        get
        {
            return automaticMaintenanceStyle;
        }
        set
        {
            if (!ReferenceEquals(automaticMaintenanceStyle, value))
            {
                automaticMaintenanceStyle = value;
                OnPropertyChanged(StringLookup.Get(-1834270514));
            }
        }
    }

    public string LastScanDate
    {
        get
        {
            return lastScanDate;
        }
        set
        {
            if (lastScanDate != value)
            {
                lastScanDate = value;
                OnPropertyChanged(StringLookup.Get(-1834245063));
            }
        }
    }

    /// <summary>
    /// Like every setter in this class, this one raises a change only when the new value differs
    /// from the current one, so repeated timer readings of the same count notify nothing.
    /// </summary>
    public long ScanCount
    {
        get
        {
            return scanCount;
        }
        set
        {
            if (scanCount != value)
            {
                scanCount = value;
                OnPropertyChanged(StringLookup.Get(-1834270482));
            }
        }
    }

    public bool IsScanning
    {
        get
        {
            return isScanning;
        }
        set
        {
            if (isScanning != value)
            {
                isScanning = value;
                OnPropertyChanged(StringLookup.Get(-1834270562));
            }
        }
    }

    public bool IsCanceling
    {
        get
        {
            return isCanceling;
        }
        set
        {
            if (isCanceling != value)
            {
                isCanceling = value;
                OnPropertyChanged(StringLookup.Get(-1834270577));
            }
        }
    }

    public bool IsResultSuccess
    {
        get
        {
            return isResultSuccess;
        }
        set
        {
            if (isResultSuccess != value)
            {
                isResultSuccess = value;
                OnPropertyChanged(StringLookup.Get(-1834270531));
            }
        }
    }

    public bool IsResultFailure
    {
        get
        {
            return isResultFailure;
        }
        set
        {
            if (isResultFailure != value)
            {
                isResultFailure = value;
                OnPropertyChanged(StringLookup.Get(-1834270553));
            }
        }
    }

    public bool IsRepairModeVisible
    {
        get
        {
            return isRepairModeVisible;
        }
        set
        {
            if (isRepairModeVisible != value)
            {
                isRepairModeVisible = value;
                OnPropertyChanged(StringLookup.Get(-1834270647));
            }
        }
    }

    public long ResultCount
    {
        get
        {
            return resultCount;
        }
        set
        {
            if (resultCount != value)
            {
                resultCount = value;
                OnPropertyChanged(StringLookup.Get(-1834270601));
            }
        }
    }

    public long ResultFixedCount
    {
        get
        {
            return resultFixedCount;
        }
        set
        {
            if (resultFixedCount != value)
            {
                resultFixedCount = value;
                OnPropertyChanged(StringLookup.Get(-1834270619));
            }
        }
    }

    public long TotalResultFixedCount
    {
        get
        {
            return totalResultFixedCount;
        }
        set
        {
            if (totalResultFixedCount != value)
            {
                totalResultFixedCount = value;
                OnPropertyChanged(StringLookup.Get(-1834244185));
            }
        }
    }

    public bool IsDriveSpaceVisible
    {
        get
        {
            return isDriveSpaceVisible;
        }
        set
        {
            if (isDriveSpaceVisible != value)
            {
                isDriveSpaceVisible = value;
                OnPropertyChanged(StringLookup.Get(-1834270708));
            }
        }
    }

    public string DriveSpace
    {
        get
        {
            return driveSpace;
        }
        set
        {
            if (driveSpace != value)
            {
                driveSpace = value;
                OnPropertyChanged(StringLookup.Get(-1834270678));
            }
        }
    }

    public string FreedDriveSpace
    {
        get
        {
            return freedDriveSpace;
        }
        set
        {
            if (freedDriveSpace != value)
            {
                freedDriveSpace = value;
                OnPropertyChanged(StringLookup.Get(-1834269733));
            }
        }
    }

    public string TotalFreedDriveSpace
    {
        get
        {
            return totalFreedDriveSpace;
        }
        set
        {
            if (totalFreedDriveSpace != value)
            {
                totalFreedDriveSpace = value;
                OnPropertyChanged(StringLookup.Get(-1834244285));
            }
        }
    }

    public bool IsRepairing
    {
        get
        {
            return isRepairing;
        }
        set
        {
            if (isRepairing != value)
            {
                isRepairing = value;
                OnPropertyChanged(StringLookup.Get(-1834269747));
            }
        }
    }

    public bool IsRepairSuccess
    {
        get
        {
            return isRepairSuccess;
        }
        set
        {
            if (isRepairSuccess != value)
            {
                isRepairSuccess = value;
                OnPropertyChanged(StringLookup.Get(-1834269709));
            }
        }
    }

    public string ScanTypeName
    {
        get
        {
            return scanTypeName;
        }
        set
        {
            if (scanTypeName != value)
            {
                scanTypeName = value;
                OnPropertyChanged(StringLookup.Get(-1834269723));
            }
        }
    }

    public bool IsRestoreCenterVisible
    {
        get
        {
            return isRestoreCenterVisible;
        }
        set
        {
            if (isRestoreCenterVisible != value)
            {
                isRestoreCenterVisible = value;
                OnPropertyChanged(StringLookup.Get(-1834269816));
            }
        }
    }

    public bool HasScanTypeNotification
    {
        get
        {
            return hasScanTypeNotification;
        }
        set
        {
            if (hasScanTypeNotification != value)
            {
                hasScanTypeNotification = value;
                OnPropertyChanged(StringLookup.Get(-1834269771));
            }
        }
    }

    public bool HasConfigurationNotification
    {
        get
        {
            return hasConfigurationNotification;
        }
        set
        {
            if (hasConfigurationNotification != value)
            {
                hasConfigurationNotification = value;
                OnPropertyChanged(StringLookup.Get(-1834269865));
            }
        }
    }

    public bool HasAboutNotification
    {
        get
        {
            return hasAboutNotification;
        }
        set
        {
            if (hasAboutNotification != value)
            {
                hasAboutNotification = value;
                OnPropertyChanged(StringLookup.Get(-1834269846));
            }
        }
    }

    public RelayCommand CancelCommand
    {
        get
        {
            return cancelCommand;
        }
    }

    public RelayCommand ScanCommand
    {
        get
        {
            return scanCommand;
        }
    }

    public RelayCommand RepairCommand
    {
        get
        {
            return repairCommand;
        }
    }

    public RelayCommand ShowScanTypeCommand
    {
        get
        {
            return showScanTypeCommand;
        }
    }

    public RelayCommand ShowScanCategoryCommand
    {
        get
        {
            return showScanCategoryCommand;
        }
    }

    public RelayCommand ShowAboutCommand
    {
        get
        {
            return showAboutCommand;
        }
    }

    public RelayCommand ShowLicenseCommand
    {
        get
        {
            return showLicenseCommand;
        }
    }

    public RelayCommand ShowRestoreCenterCommand
    {
        get
        {
            return showRestoreCenterCommand;
        }
    }

    public RelayCommand ShowConfigurationCommand
    {
        get
        {
            return showConfigurationCommand;
        }
    }

    public RelayCommand ShowUpdateCommand
    {
        get
        {
            return showUpdateCommand;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Asks for confirmation before closing while a scan or repair is running.
    /// </summary>
    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // The close prompt only appears while a scan or repair is running. Otherwise the window
        // closes with no prompt.
        if (IsScanning || IsRepairing)
        {
            if (ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.CloseApplication))
            {
                // After the user confirms, the cancel request goes out and the UI thread blocks
                // for two seconds so the background work has time to stop. Only then does closing
                // go ahead.
                CancelOperation();
                System.Threading.Thread.Sleep(2000);
                return;
            }

            // If the user declines, the close is cancelled and the window stays open with the work
            // still running.
            e.Cancel = true;
        }
    }

    #endregion

    /// <summary>
    /// The stored scan type of the tool, shown with a notice while the user has not chosen one. A
    /// tool with no settings scans Recommended.
    /// </summary>
    private void UpdateScanType()
    {
        string tool = CleanerSettings.GetCleanerType().ToString();
        // With no stored value the type falls back to Recommended. A stored integer is cast to
        // CleanerKind and shown by its name.
        ScanTypeName = ((CleanerKind)(Mibetix.Common.Wpf.Core.Configuration.Manager.GetValue<int?>(tool, "ScanType") ?? (int)CleanerKind.Recommended)).ToString();
        // The notice shows only when the stored flag is explicitly false. A missing setting reads
        // as null, which compares unequal to false, so no notice appears.
        HasScanTypeNotification = Mibetix.Common.Wpf.Core.Configuration.Manager.GetValue<bool?>(tool, "IsScanTypeSelectedByUser") == false;
    }

    private bool CanScan(object parameter) => !IsScanning && !IsRepairing;

    /// <summary>
    /// Requires at least one found item and no scan or repair in progress.
    /// </summary>
    private bool CanRepair(object parameter) => ResultCount > 0 && !IsScanning && !IsRepairing;

    private bool CanCancel(object parameter) => (IsScanning || IsRepairing) && !IsCanceling;

    private void Scan(object parameter)
    {
        // The busy flag is set before the task starts, so CanScan turns false at once and a second
        // click cannot start another scan.
        IsScanning = true;
        IsResultSuccess = IsResultFailure = IsRepairSuccess = false;
        // The type is parsed on the UI thread, so the background task never reads the bound
        // property.
        var scanType = Enum.Parse<CleanerKind>(ScanTypeName);
        System.Threading.Tasks.Task.Run(() => ScanModel.StartScan(scanType, shutdownSource.Token));
    }

    private void Repair(object parameter)
    {
        // IsRepairing also decides which branch OnScanCompleted takes, so it has to be true before
        // the repair starts.
        IsRepairing = true;
        IsRepairSuccess = false;
        System.Threading.Tasks.Task.Run(() => ScanModel.Repair(shutdownSource.Token));
    }

    private void Cancel(object parameter) => CancelOperation();

    /// <summary>
    /// Stops the running scan or repair at its next item.
    /// </summary>
    private void CancelOperation()
    {
        // Setting this flag first makes CanCancel false, so the cancel request is sent only once.
        IsCanceling = true;
        ScanModel.Cancel();
    }

    /// <summary>
    /// The running figures, read from the processor.
    /// </summary>
    private void OnTimerTick(object sender, EventArgs e)
    {
        // These are running figures, so they refresh on each tick and get one final reading in
        // OnScanCompleted.
        ScanCount = ScanModel.Scan.LastScanCount;
        ResultCount = ScanModel.FoundCount;
        DriveSpace = SizeFormatter.Format(ScanModel.TotalBytes, 0);
    }

    /// <summary>
    /// The timer starts only when the processor reports that a scan has started, not when the
    /// command runs.
    /// </summary>
    private void OnScanStarted(object sender, EventArgs e) => Invoke(timer.Start);

    private void OnScanProgressChanged(object sender, EventArgs e)
    {
        // The timer reads the figures; each finding needs nothing more.
    }

    /// <summary>
    /// Shows the outcome: what a scan found, or what a repair fixed and freed.
    /// </summary>
    private void OnScanCompleted(object sender, EventArgs e) => Invoke(() =>
    {
        // The timer stops first, so no later tick can overwrite the final reading taken next.
        timer.Stop();
        OnTimerTick(this, EventArgs.Empty);
        LastScanDate = DateFormatter.Format(ScanModel.Scan.LastScanDate);
        if (IsRepairing)
        {
            ResultFixedCount = ScanModel.Scan.LastResultFixedCount;
            TotalResultFixedCount = ScanModel.Scan.TotalResultFixedCount;
            FreedDriveSpace = SizeFormatter.Format(ScanModel.Scan.LastFreedDriveSpace, 0);
            TotalFreedDriveSpace = SizeFormatter.Format(ScanModel.Scan.TotalFreedDriveSpace, 0);
            // A repair counts as a success only if it was not cancelled and the processor reports
            // no errors.
            IsRepairSuccess = !IsCanceling && ScanModel.ErrorCount == 0;
        }
        else
        {
            // For example, an uncancelled scan that finds 3 items sets failure and leaves success
            // false. A cancelled scan leaves both flags false.
            IsResultSuccess = !IsCanceling && ResultCount == 0;
            IsResultFailure = !IsCanceling && ResultCount > 0;
        }

        IsScanning = IsRepairing = IsCanceling = false;
        // The busy flags changed outside any user input, so WPF is told to re-evaluate every
        // command's CanExecute.
        System.Windows.Input.CommandManager.InvalidateRequerySuggested();
    });

    /// <summary>
    /// The scan type window of the tool; the malware cleaner has none.
    /// </summary>
    private void ShowScanType(object parameter)
    {
        // Any cleaner type not listed here, the malware cleaner among them, gets a null window.
        BaseWindow window = CleanerSettings.GetCleanerType() switch
        {
            ResourceNames.DriveCleaner => new Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.DriveCleanerWindow(false),
            ResourceNames.SystemRepair => new Mibetix.Common.Wpf.View.Configuration.View.SystemRepair.SystemRepairWindow(false),
            ResourceNames.RegistryCleaner => new Mibetix.Common.Wpf.View.Configuration.View.RegistryCleaner.RegistryCleanerWindow(false),
            _ => null
        };
        // With no window for this tool, the method stops here and the scan type is not re-read.
        if (window is null) return;
        window.Owner = Owner;
        window.ShowDialog();
        // The dialog may have changed the stored type or the user-chosen flag, so both are read
        // again.
        UpdateScanType();
    }

    /// <summary>
    /// Like the other dialogs here, this window is modal and owned by the screen's window.
    /// </summary>
    private void ShowConfiguration(object parameter) => new TaskSettingsWindow { Owner = Owner }.ShowDialog();

    /// <summary>
    /// The categories of the findings, as a dialog of the scan window.
    /// </summary>
    private void ShowScanCategory(object parameter) => new ScanUi.OptionsDialog(CleanerSettings.GetCleanerType(), false) { Owner = Owner }.ShowDialog();

    private void ShowRestoreCenter(object parameter) => new App.Widgets.RestoreCenterWindow { Owner = Owner }.ShowDialog();

    private void ShowAbout(object parameter) => new ScanUi.AboutDialog { Owner = Owner }.ShowDialog();

    private void ShowLicense(object parameter) => new Mibetix.DuplicateFinder.Window.Commercial.Subscription.SubscriptionWindow { Owner = Owner }.ShowDialog();

    /// <summary>
    /// The update window, built hidden: it checks, and shows itself only when an update is offered.
    /// </summary>
    private void ShowUpdate(object parameter) => new App.Widgets.UpdateWindow { Owner = Owner };
}
