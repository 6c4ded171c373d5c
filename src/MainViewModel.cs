using Mibetix.Common.Database.Entity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

#region MainViewModel
internal sealed partial class MainViewModel : CancelableViewModelBase
{
    #region Properties

    private SystemScanner _scanner;

    /// <summary>
    /// The installed programs and the startup entries of the last scan, and the cancellation of the
    /// scan that runs.
    /// </summary>
    private List<DialogArgs> _installed = [];
    private List<StartupEntry> _startups = [];
    private CancellationTokenSource _scanSource;

    private readonly Lock _syncLock = new();

    private bool _hasScanned;
    private bool _hasRepaired;
    private bool _isScanning;
    private bool _isRepairing;
    private long _resultCount;
    private bool _isResultFailure;
    private bool _isMibetixUtilities;
    private bool _hasConfigurationNotification;
    private bool _hasAboutNotification;

    private string _installStatistics;
    private string _uninstallStatistics;
    private string _optimizeStatistics;
    private string _configureStatistics;
    #endregion

    #region Get/set

    public bool IsScanning
    {
        get => _isScanning;
        set
        {
            if (_isScanning != value)
            {
                _isScanning = value;
                OnPropertyChanged("IsScanning");
            }
        }
    }

    public bool IsRepairing
    {
        get => _isRepairing;
        set
        {
            if (_isRepairing != value)
            {
                _isRepairing = value;
                OnPropertyChanged("IsRepairing");
            }
        }
    }

    public long ResultCount
    {
        get => _resultCount;
        set
        {
            if (_resultCount != value)
            {
                _resultCount = value;
                OnPropertyChanged("ResultCount");
            }
        }
    }

    public bool IsResultFailure
    {
        get => _isResultFailure;
        set
        {
            if (_isResultFailure != value)
            {
                _isResultFailure = value;
                OnPropertyChanged("IsResultFailure");
            }
        }
    }

    public bool IsMibetixUtilities
    {
        get => _isMibetixUtilities;
        set
        {
            if (_isMibetixUtilities != value)
            {
                _isMibetixUtilities = value;
                OnPropertyChanged("IsMibetixUtilities");
            }
        }
    }

    public bool HasConfigurationNotification
    {
        get => _hasConfigurationNotification;
        set
        {
            if (_hasConfigurationNotification != value)
            {
                _hasConfigurationNotification = value;
                OnPropertyChanged("HasConfigurationNotification");
            }
        }
    }

    public bool HasAboutNotification
    {
        get => _hasAboutNotification;
        set
        {
            if (_hasAboutNotification != value)
            {
                _hasAboutNotification = value;
                OnPropertyChanged("HasAboutNotification");
            }
        }
    }

    public string InstallStatistics
    {
        get => _installStatistics;
        set
        {
            if (_installStatistics != value)
            {
                _installStatistics = value;
                OnPropertyChanged(nameof(InstallStatistics));
            }
        }
    }

    public string UninstallStatistics
    {
        get => _uninstallStatistics;
        set
        {
            if (_uninstallStatistics != value)
            {
                _uninstallStatistics = value;
                OnPropertyChanged(nameof(UninstallStatistics));
            }
        }
    }

    public string OptimizeStatistics
    {
        get => _optimizeStatistics;
        set
        {
            if (_optimizeStatistics != value)
            {
                _optimizeStatistics = value;
                OnPropertyChanged(nameof(OptimizeStatistics));
            }
        }
    }

    public string ConfigureStatistics
    {
        get => _configureStatistics;
        set
        {
            if (_configureStatistics != value)
            {
                _configureStatistics = value;
                OnPropertyChanged(nameof(ConfigureStatistics));
            }
        }
    }
    public RelayCommand OpenInstallCommand { get; }
    public RelayCommand OpenUninstallCommand { get; }
    public RelayCommand OpenStartupCommand { get; }
    public RelayCommand OpenConfigureCommand { get; }
    public RelayCommand ScanCommand { get; }
    public RelayCommand CancelCommand { get; }
    public RelayCommand RepairCommand { get; }
    public RelayCommand ShowScanCategoryCommand { get; }
    public RelayCommand ShowAboutCommand { get; }
    public RelayCommand ShowConfigurationCommand { get; }
    public RelayCommand ShowUpdateCommand { get; }
    #endregion
    #region Constructor
    public MainViewModel(BaseWindow context) : base(context)
    {
        // The properties are set through their setters rather than the fields, so change
        // notifications still fire when a value differs.
        IsScanning = false;
        IsRepairing = false;

        ResultCount = 0;
        IsResultFailure = false;

        HasConfigurationNotification = false;
        HasAboutNotification = false;

        IsMibetixUtilities = UtilitiesProbe.IsMibetixUtilities();

        // Every statistic shows the checking text until real figures replace it.
        InstallStatistics = Mibetix.Common.Wpf.Core.Language.License.Checking;
        UninstallStatistics = Mibetix.Common.Wpf.Core.Language.License.Checking;
        OptimizeStatistics = Mibetix.Common.Wpf.Core.Language.License.Checking;
        ConfigureStatistics = Mibetix.Common.Wpf.Core.Language.License.Checking;

        OpenInstallCommand = new RelayCommand(OpenInstall, null);
        OpenUninstallCommand = new RelayCommand(OpenUninstall, null);
        OpenStartupCommand = new RelayCommand(OpenStartup, null);
        OpenConfigureCommand = new RelayCommand(OpenConfigure, null);

        // Scan and Repair are the only commands with a can-execute check; the others are always
        // enabled.
        ScanCommand = new RelayCommand(Scan, CanScan);
        CancelCommand = new RelayCommand(Cancel, null);
        RepairCommand = new RelayCommand(Repair, CanRepair);

        ShowScanCategoryCommand = new RelayCommand(ShowScanCategory, null);
        ShowAboutCommand = new RelayCommand(ShowAbout, null);
        ShowConfigurationCommand = new RelayCommand(ShowConfiguration, null);
        ShowUpdateCommand = new RelayCommand(ShowUpdate, null);

        // The install and startup views open once the main window shows (a dialog needs an owner
        // that has shown), only when the command line says the program is neither installed nor
        // portable.
        if (!CleanerSettings.IsInstalled() && !CleanerSettings.NoInstalled())
        {
            Owner.ContentRendered += OpenFirstViews;
        }

        UpdateStatistics();
    }
    #endregion

    #region Commands
    // ShowConfiguration opens the configuration window, ShowAbout the About window; ShowUpdate
    // checks for an update.

    /// <summary>
    /// The install view, then the startup view, once the main window has shown.
    /// </summary>
    private void OpenFirstViews(object sender, EventArgs e)
    {
        Owner.ContentRendered -= OpenFirstViews;
        OpenInstall();

        OpenStartup();
    }

    /// <summary>
    /// The install selection; what it accepts becomes the Install entries.
    /// </summary>
    private void OpenInstall(object parameter = null) => Select(SystemManagerAction.Install);

    /// <summary>
    /// The uninstall selection; what it accepts becomes the Uninstall entries.
    /// </summary>
    private void OpenUninstall(object parameter)
    {
        ComponentSelectionViewModel.includedEntities = [];
        if (new App.Widgets.SelectionWindow(window => new ComponentSelectionViewModel(window)) { Owner = this.Owner }.ShowDialog() != true || ComponentSelectionViewModel.includedEntities.Count == 0) return;
        using (var scanner = new SystemScanner()) scanner.SetIncluded(SystemManagerAction.Uninstall, ComponentSelectionViewModel.includedEntities);
        UpdateStatistics();
    }

    /// <summary>
    /// The Optimize list; its window tells on closing whether it holds entries.
    /// </summary>
    private void OpenStartup(object parameter = null)
    {
        new App.Widgets.OptimizeWindow { Owner = this.Owner }.ShowDialog();
        UpdateStatistics();
    }

    /// <summary>
    /// The tweak selection; what it accepts becomes the Configure entries.
    /// </summary>
    private void OpenConfigure(object parameter) => Select(SystemManagerAction.Configure);

    /// <summary>
    /// The selection of a kind; what it accepts becomes that kind's entries.
    /// </summary>
    private void Select(SystemManagerAction kind)
    {
        ElementSelectionViewModel.includedEntities = [];
        if (new App.Widgets.SelectionWindow(window => new ElementSelectionViewModel(window, kind)) { Owner = this.Owner }.ShowDialog() != true || ElementSelectionViewModel.includedEntities.Count == 0) return;
        using (var scanner = new SystemScanner()) scanner.SetIncluded(kind, ElementSelectionViewModel.includedEntities);
        UpdateStatistics();
    }

    /// <summary>
    /// Scans the included entries off the UI thread against the installed programs, the enabled
    /// startup entries and the tweaks' values; the findings are stored as the System Manager's
    /// scan, which the categories dialog shows.
    /// </summary>
    private void Scan(object parameter)
    {
        IsScanning = true;
        IsResultFailure = false;
        _scanSource = CancellationTokenSource.CreateLinkedTokenSource(shutdownSource.Token);
        var token = _scanSource.Token;
        Task.Run(() =>
        {
            try
            {
                _scanner ??= new SystemScanner();
                var installed = SystemScanner.GetInstalledPrograms();
                var startups = SystemScanner.GetStartupEntries();
                var enabled = startups.Where(entry => entry.IsEnabled).Select(SystemScanner.Identity).ToHashSet();
                var findings = _scanner.Scan(installed, enabled, SystemScanner.ReadTweakData(_scanner.GetSystemManagerEntities()), token);
                using (var store = new ScanController(ResourceNames.SystemManager, false)) store.ReplaceFindings(store.CreateScan(), findings);
                Invoke(() =>
                {
                    _installed = installed;
                    _startups = startups;
                    ResultCount = findings.Count;
                    _hasScanned = true;
                });
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception)
            {
                Invoke(() => IsResultFailure = true);
            }
            finally
            {
                Invoke(() => IsScanning = false);
            }
        });
    }

    private void Cancel(object parameter) => _scanSource?.Cancel();

    /// <summary>
    /// Repairs each ticked finding by its kind: uninstalls the program in a dialog of its own,
    /// opens the package's page in the Store, turns the startup entry off or writes the tweak (then
    /// lets Explorer show the tweaks); tells once of tweaks that User Choice Protection blocks; then
    /// scans again.
    /// </summary>
    private void Repair(object parameter)
    {
        IsRepairing = true;
        bool failed = false, blocked = false, tweaked = false;
        using (var store = new ScanController(ResourceNames.SystemManager, false))
        using (var scanner = new SystemScanner())
        {
            var tweaks = scanner.GetSystemManagerEntities();
            foreach (var finding in store.Findings.Where(finding => finding.IsChecked))
            {
                switch ((SystemManagerAction)finding.ItemId)
                {
                    case SystemManagerAction.Install:
                        ProcessLauncher.Open("ms-windows-store://pdp/?PFN=" + finding.FullPath);
                        break;
                    case SystemManagerAction.Optimize:
                        var entry = _startups.FirstOrDefault(entry => SystemScanner.Identity(entry) == finding.FullPath);
                        if (entry is not null) failed |= !SystemScanner.DisableStartup(entry);
                        break;
                    case SystemManagerAction.Configure:
                        var tweak = tweaks.FirstOrDefault(tweak => (tweak.RegistryHive, tweak.RegistryKey, tweak.RegistryValue) == (finding.RegistryHive, finding.RegistryKey, finding.RegistryValue));
                        if (tweak is null) break;
                        if (SystemScanner.IsBlocked(tweak))
                        {
                            blocked = true;
                            break;
                        }

                        failed |= !SystemScanner.ApplyTweak(tweak);
                        tweaked = true;
                        break;
                    default:
                        var program = _installed.FirstOrDefault(program => SystemScanner.Identity(program) == finding.FullPath);
                        if (program is not null) failed |= !App.Widgets.ModalDialogWindow.ShowModal(Owner, program);
                        break;
                }
            }
        }

        if (tweaked) SystemRefresher.Refresh();
        if (blocked) ScanUi.ConfirmDialog.Display(Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.UserChoiceProtectionBlocked);
        _hasRepaired = true;
        IsRepairing = false;
        Scan(null);
        IsResultFailure = failed;
        UpdateStatistics();
    }

    private void ShowScanCategory(object parameter) => new ScanUi.OptionsDialog(ResourceNames.SystemManager, false) { Owner = this.Owner }.ShowDialog();

    /// <summary>
    /// Each line shows how many entries of its kind are included, counted off the UI thread.
    /// </summary>
    private void UpdateStatistics() => Task.Run(() =>
    {
        using var scanner = new SystemScanner();
        var counts = scanner.GetIncluded().CountBy(entity => entity.SystemManagerType).ToDictionary();
        string Count(SystemManagerAction kind) => counts.GetValueOrDefault(kind).ToString();
        Invoke(() =>
        {
            InstallStatistics = Count(SystemManagerAction.Install);
            UninstallStatistics = Count(SystemManagerAction.Uninstall);
            OptimizeStatistics = Count(SystemManagerAction.Optimize);
            ConfigureStatistics = Count(SystemManagerAction.Configure);
        });
    });

    private void ShowAbout(object parameter) => new App.Widgets.DialogWindow { Owner = this.Owner }.ShowDialog();

    private void ShowConfiguration(object parameter = null) => new TaskSettingsWindow { Owner = this.Owner }.ShowDialog();

    /// <summary>
    /// The update window, built hidden: it checks, and shows itself only when an update is offered.
    /// </summary>
    private void ShowUpdate(object parameter) => new App.Widgets.UpdateWindow { Owner = this.Owner };

    /// <summary>
    /// One scan or repair at a time.
    /// </summary>
    private bool CanScan(object parameter) => !IsScanning && !IsRepairing;

    /// <summary>
    /// A repair needs a scan that found something, and nothing running.
    /// </summary>
    private bool CanRepair(object parameter) => _hasScanned && ResultCount > 0 && !IsScanning && !IsRepairing;
    #endregion

    #region Override
    public override void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Closing while a scan runs opens the configuration view; the close event itself is never
        // cancelled here.
        if (IsScanning)
            ShowConfiguration();
    }
    #endregion
}

#endregion
