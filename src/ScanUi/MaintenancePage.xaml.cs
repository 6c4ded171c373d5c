/*
 * Runs scans and repairs for a page on thread-pool tasks and brings their results back through the
 * UI dispatcher. One ScanController is made on first need, through the Controller property or a
 * repair, with the scan and repair completion handlers attached. Each completion handler reads the
 * latest scan through a separate short-lived controller before showing it. The scan type comes
 * from stored maintenance settings unless a scan mode is set, and it is re-read after the
 * maintenance window closes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Maintenance = Mibetix.Common.Wpf.Core.Configuration.Maintenance;

using MaintenanceWindow = Mibetix.Common.Wpf.View.Configuration.View.Maintenance.MaintenanceWindow;

namespace ScanUi;

public sealed partial class MaintenancePage : BasePage
{
    /// <summary>
    /// Null until EnsureController runs; from then on the same instance is reused, so the
    /// completion handlers are attached only once.
    /// </summary>
    private ScanController?  controller;

    public MaintenancePage()
    {
        InitializeComponent();
        Loaded += OnLoaded;
    }

    protected override void OnLoaded(
        object          sender,
        RoutedEventArgs e)
    {
        RefreshScanType();
        IsRepairModeVisible = false;
        IsDriveSpaceVisible = true;
    }

    private void EnsureController()
    {
        if (controller is not null)
        {
            return;
        }

        controller         = new ScanController(
            CleanerSettings.GetCleanerType(),
            CleanerSettings.IsHiddenMode(),
            CleanerSettings.IsTaskRun()
            );
        controller.ScanCompleted += OnScanCompleted;
        controller.SubscribeRepairCompleted(OnRepairCompleted);
    }

    /// <summary>
    /// The controller the scan runs on, made with its completion handlers before the first scan,
    /// so that a scan started from the page completes on the page.
    /// </summary>
    protected override ScanController Controller
    {
        get
        {
            EnsureController();
            return controller!;
        }
    }

    protected sealed override CleanerKind GetScanType()
    {
        // Task runs read a separate stored value. A numeric string such as "3" parses to
        // (CleanerKind)3 even when no member has that value.
        int type = CleanerSettings.IsTaskRun()
            ? Maintenance.ScanTypeTask
            : Maintenance.ScanType;
        // If parsing fails, scanType keeps the default value of CleanerKind.
        Enum.TryParse(
            value: type.ToString(),
            ignoreCase: true,
            result: out CleanerKind scanType
            );
        return scanType;
    }

    protected sealed override void UpdateScanTypeNotification()
    {
        // The notice stays on until the user has picked a scan type.
        HasScanTypeNotification =
            !Maintenance.IsScanTypeSelectedByUser;
    }

    /// <summary>
    /// BeginInvoke queues the window and returns at once; DispatchItemList uses Invoke, so its
    /// caller waits until the modal list dialog closes.
    /// </summary>
    protected sealed override void DispatchMaintenanceWindow() =>
        UiDispatcher.BeginInvoke(ShowMaintenanceWindow);

    protected sealed override void DispatchItemList() =>
        UiDispatcher.Invoke(ShowItemList);

    public override void StartScan()
    {
        // The source is kept in cancellationSource; the scan task gets only its token.
        var cancel = new CancellationTokenSource();
        cancellationSource = cancel;
        var token             = cancel.Token;

        SetState(ScanState.Scanning);

        // Results and flags from the previous run are cleared before the new scan begins.
        ResultCount     = 0;

        IsScanning      = true;
        IsCanceling     = false;
        IsResultSuccess = false;
        IsResultFailure = false;
        IsRepairing     = false;
        IsRepairSuccess = false;

        var scanType                           = GetScanType();
        // A set scan mode overrides the type from GetScanType.
        if (CleanerSettings.HasScanMode())
        {
            scanType = CleanerSettings.GetMode();
        }

        // RunScan runs off the UI thread; StartScan returns without waiting for it.
        Task.Run(() => RunScan(
                     scanType: scanType,
                     token: token
                     )
                );
    }

    public override void StartRepair()
    {
        SetState(ScanState.Repairing);

        IsScanning        = false;
        IsCanceling       = false;
        IsRepairing       = true;

        Task.Run(RunRepair);
    }

    private void OnScanCompleted(
        object    sender,
        EventArgs e)
    {
        // A fresh controller reads the finished scan and is disposed before the result goes to the
        // UI thread; Invoke keeps this handler waiting until ShowScanResult has run.
        var executor = new ScanController(CleanerSettings.GetCleanerType(), CleanerSettings.IsHiddenMode());
        var entity = executor.GetScan(null);
        executor.Dispose();
        UiDispatcher.Invoke(
            () => ShowScanResult(entity)
            );
    }

    private void OnRepairCompleted(
        object    sender,
        EventArgs e)
    {
        var executor = new ScanController(CleanerSettings.GetCleanerType(), CleanerSettings.IsHiddenMode());
        var scan = executor.GetScan(null);
        executor.Dispose();
        // Unlike the scan handler, BeginInvoke queues the result and returns at once.
        UiDispatcher.BeginInvoke(
            () => ShowRepairResult(scan)
            );
    }

    private void ShowMaintenanceWindow()
    {
        new MaintenanceWindow(false)
        {
            Owner = Window.GetWindow(dependencyObject: this)
        }.ShowDialog();
        // Re-reads the scan type after the modal window closes, since it may have been changed
        // there.
        RefreshScanType();
    }

    /// <summary>
    /// Shows an empty list when no controller exists yet or it has no findings.
    /// </summary>
    private void ShowItemList() =>
        new ItemListDialog(details: controller?.Findings ?? [])
        {
            Owner = Window.GetWindow(dependencyObject: this)
        }.ShowDialog();

    private void RunRepair()
    {
        // A repair can start before any scan, so the controller and its handlers are made here if
        // needed.
        EnsureController();
        controller?.Repair();
    }
}
