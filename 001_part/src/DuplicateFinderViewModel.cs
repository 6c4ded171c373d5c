using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Windows.Data;
using Microsoft.Win32;

using Mibetix.Common.Wpf.Core.Language;
using AppContext = BaseWindow;
using AppEvents = AppLifecycle;
using DelegateCommand = RelayCommand;
using UtilityDetector = UtilitiesProbe;
using ViewModelBase = ClosableViewModel;

internal sealed partial class DuplicateFinderViewModel : ViewModelBase
{
    #region FIELDS

    private bool isLoading;
    private bool isCommandLoading;
    private bool isScanning;

    private long totalDirectoryCount;
    private long totalDriveCount;
    private long checkedDriveCount;

    private bool isMibetixUtilities;

    private bool hasAvailableDirectories;
    private bool hasAvailableDrives;
    private bool hasConfigurationNotification;
    private bool hasAboutNotification;

    private bool isDirectorySelected;
    private bool isDriveSelected;

    private ObservableCollection<ScanTarget> duplicateFinderViewDirectories;
    private readonly ICollectionView duplicateFinderViewDirectoriesSource;

    private ObservableCollection<ScanTarget> duplicateFinderViewDrives;
    private readonly ICollectionView duplicateFinderViewDrivesSource;

    private readonly RelayCommand<string> tabSelectedCommand;
    private DelegateCommand checkOrUncheckCommand;
    private readonly DelegateCommand addDirectoriesCommand;
    private RelayCommand<ScanTarget> deleteCommand;

    private readonly DelegateCommand scanDirectoryCommand;
    private readonly DelegateCommand scanDriveCommand;
    private readonly DelegateCommand cancelCommand;

    private readonly DelegateCommand showAboutCommand;
    private readonly DelegateCommand showConfigurationCommand;
    private readonly DelegateCommand showUpdateCommand;

    #endregion // FIELDS

    #region CONSTRUCTOR

    /// <summary>
    /// Builds both target lists and their default collection views before any command exists, then
    /// fills them. The tab handler and the drive refresh run before the command fields are
    /// assigned, so they must not touch those commands.
    /// </summary>
    public DuplicateFinderViewModel(AppContext owner) : base(owner)
    {
        /*****************/
        /*    GENERIC    */
        /*****************/

        AppEvents.OnDatabaseEntityUpdated += AppEvents_OnDatabaseEntityUpdated;

        #region Window Controls

        this.IsLoading = true;
        this.IsCommandLoading = false;

        this.IsScanning = false;

        this.HasAvailableDirectories = false;
        this.HasAvailableDrives = false;

        this.HasConfigurationNotification = false;
        this.HasAboutNotification = false;

        this.IsMibetixUtilities = UtilityDetector.IsMibetixUtilities();

        #endregion // Window Controls

        /**************/
        /*    VIEW    */
        /**************/

        #region Duplicate Finder - Directories

        /*********************************/
        /*    INITIALIZE DIRECTORY DATA  */
        /*********************************/

        this.DuplicateFinderViewDirectories = [];

        /********************************/
        /*    INITIALIZE DIRECTORY VIEW */
        /********************************/

        // Source

        this.duplicateFinderViewDirectoriesSource = CollectionViewSource.GetDefaultView(this.DuplicateFinderViewDirectories);
        // The handler is attached to the default view, not the collection. Replacing
        // DuplicateFinderViewDirectories later would leave this view and its handler bound to the
        // old list, because the setter raises no change notice.
        this.duplicateFinderViewDirectoriesSource.CollectionChanged += DuplicateFinderViewDirectoriesSource_CollectionChanged;

        #endregion // Duplicate Finder - Directories

        #region Duplicate Finder - Drives

        /******************************/
        /*    INITIALIZE DRIVE DATA   */
        /******************************/

        this.DuplicateFinderViewDrives = [];

        /**********************************/
        /*    INITIALIZE DRIVE VIEW       */
        /**********************************/

        // Source

        this.duplicateFinderViewDrivesSource = CollectionViewSource.GetDefaultView(this.DuplicateFinderViewDrives);
        // The same holds for the drive view: assigning a new DuplicateFinderViewDrives does not
        // rebind this view or its handler.
        this.duplicateFinderViewDrivesSource.CollectionChanged += DuplicateFinderViewDrivesSource_CollectionChanged;

        #endregion // Duplicate Finder - Drives

        #region Duplicate Finder - Commands

        // Called with null before tabSelectedCommand is created, so the handler has to accept a
        // null tab name.
        DuplicateFinderView_TabSelectedCommand_Executed(null);
        // Drives are loaded here, before the scan commands exist, so any CanExecute refresh raised
        // during this call finds those commands still null.
        RefreshDrives();

        this.tabSelectedCommand = new RelayCommand<string>
        (
            DuplicateFinderView_TabSelectedCommand_Executed,
            null
        );

        this.CheckOrUncheckCommand = new DelegateCommand
        (
            CheckOrUncheckView,
            null
        );

        this.addDirectoriesCommand = new DelegateCommand(AddDirectoriesView_Executed, null);

        this.DeleteCommand = new RelayCommand<ScanTarget>(DeleteView, null);

        // Only the two scan commands have a CanExecute guard; every other command passes null and
        // can always run.
        this.scanDirectoryCommand = new DelegateCommand
        (
            ScanDirectoryCommand_Executed,
            ScanDirectoryCommand_CanExecute
        );

        this.scanDriveCommand = new DelegateCommand
        (
            ScanDriveCommand_Executed,
            ScanDriveCommand_CanExecute
        );

        this.cancelCommand = new DelegateCommand
        (
            CancelScanCommand_Executed,
            null
        );

        #endregion // Duplicate Finder - Commands

        #region Application - Commands

        this.showAboutCommand = new DelegateCommand
        (
            ShowAboutCommand_Executed,
            null
        );

        this.showConfigurationCommand = new DelegateCommand
        (
            ShowConfigurationCommand_Executed,
            null
        );

        this.showUpdateCommand = new DelegateCommand
        (
            ShowUpdateCommand_Executed,
            null
        );

        #endregion // Application - Commands

        // Runs last, once every command field has been assigned.
        RefreshView();
    }

    #endregion // CONSTRUCTOR

    #region PROPERTIES

    /// <summary>
    /// All the flag and count properties below raise PropertyChanged only when the value really
    /// changes. Setting the same value again sends no notice.
    /// </summary>
    public bool IsLoading
    {
        get => this.isLoading;
        set
        {
            if (this.isLoading != value)
            {
                this.isLoading = value;
                OnPropertyChanged(nameof(this.IsLoading));
            }
        }
    }

    public bool IsCommandLoading
    {
        get => this.isCommandLoading;
        set
        {
            if (this.isCommandLoading != value)
            {
                this.isCommandLoading = value;
                OnPropertyChanged(nameof(this.IsCommandLoading));
            }
        }
    }

    public bool IsScanning
    {
        get => this.isScanning;
        set
        {
            if (this.isScanning != value)
            {
                this.isScanning = value;
                OnPropertyChanged(nameof(this.IsScanning));
            }
        }
    }

    public long TotalDirectoryCount
    {
        get => this.totalDirectoryCount;
        set
        {
            if (this.totalDirectoryCount != value)
            {
                this.totalDirectoryCount = value;
                OnPropertyChanged(nameof(this.TotalDirectoryCount));
            }
        }
    }

    public long TotalDriveCount
    {
        get => this.totalDriveCount;
        set
        {
            if (this.totalDriveCount != value)
            {
                this.totalDriveCount = value;
                OnPropertyChanged(nameof(this.TotalDriveCount));
            }
        }
    }

    public long CheckedDriveCount
    {
        get => this.checkedDriveCount;
        set
        {
            if (this.checkedDriveCount != value)
            {
                this.checkedDriveCount = value;
                OnPropertyChanged(nameof(this.CheckedDriveCount));
            }
        }
    }

    public bool IsMibetixUtilities
    {
        get => this.isMibetixUtilities;
        set
        {
            if (this.isMibetixUtilities != value)
            {
                this.isMibetixUtilities = value;
                OnPropertyChanged(nameof(this.IsMibetixUtilities));
            }
        }
    }

    public bool HasAvailableDirectories
    {
        get => this.hasAvailableDirectories;
        set
        {
            if (this.hasAvailableDirectories != value)
            {
                this.hasAvailableDirectories = value;
                OnPropertyChanged(nameof(this.HasAvailableDirectories));
            }
        }
    }

    public bool HasAvailableDrives
    {
        get => this.hasAvailableDrives;
        set
        {
            if (this.hasAvailableDrives != value)
            {
                this.hasAvailableDrives = value;
                OnPropertyChanged(nameof(this.HasAvailableDrives));
            }
        }
    }

    public bool HasConfigurationNotification
    {
        get => this.hasConfigurationNotification;
        set
        {
            if (this.hasConfigurationNotification != value)
            {
                this.hasConfigurationNotification = value;
                OnPropertyChanged(nameof(this.HasConfigurationNotification));
            }
        }
    }

    public bool HasAboutNotification
    {
        get => this.hasAboutNotification;
        set
        {
            if (this.hasAboutNotification != value)
            {
                this.hasAboutNotification = value;
                OnPropertyChanged(nameof(this.HasAboutNotification));
            }
        }
    }

    public bool IsDirectorySelected
    {
        get => this.isDirectorySelected;
        set
        {
            if (this.isDirectorySelected != value)
            {
                this.isDirectorySelected = value;
                OnPropertyChanged(nameof(this.IsDirectorySelected));
            }
        }
    }

    public bool IsDriveSelected
    {
        get => this.isDriveSelected;
        set
        {
            if (this.isDriveSelected != value)
            {
                this.isDriveSelected = value;
                OnPropertyChanged(nameof(this.IsDriveSelected));
            }
        }
    }

    /// <summary>
    /// No change notice is raised here. Bindings keep the collection they first read, and the
    /// default views were built from that first instance.
    /// </summary>
    public ObservableCollection<ScanTarget> DuplicateFinderViewDirectories
    {
        get => this.duplicateFinderViewDirectories;
        set => this.duplicateFinderViewDirectories = value;
    }

    public ObservableCollection<ScanTarget> DuplicateFinderViewDrives
    {
        get => this.duplicateFinderViewDrives;
        set => this.duplicateFinderViewDrives = value;
    }

    // commands
    public RelayCommand<string> TabSelectedCommand => this.tabSelectedCommand;

    public DelegateCommand CheckOrUncheckCommand
    {
        get => this.checkOrUncheckCommand;
        private set => this.checkOrUncheckCommand = value;
    }

    public DelegateCommand AddDirectoriesCommand => this.addDirectoriesCommand;

    public RelayCommand<ScanTarget> DeleteCommand
    {
        get => this.deleteCommand;
        private set => this.deleteCommand = value;
    }

    public DelegateCommand ScanDirectoryCommand => this.scanDirectoryCommand;

    public DelegateCommand ScanDriveCommand => this.scanDriveCommand;

    public DelegateCommand CancelCommand => this.cancelCommand;

    public DelegateCommand ShowAboutCommand => this.showAboutCommand;

    public DelegateCommand ShowConfigurationCommand => this.showConfigurationCommand;
    public DelegateCommand ShowUpdateCommand => this.showUpdateCommand;

    #endregion // PROPERTIES

    #region WINDOW METHODS

    /// <summary>
    /// Closing is only questioned while a scan runs. If the user declines, e.Cancel keeps the
    /// window open; otherwise background work is told to stop first.
    /// </summary>
    public override void OnWindowClosing(object? sender, CancelEventArgs e)
    {
        if (this.IsScanning)
        {
            if (ScanUi.ConfirmDialog.ShowAndConfirm(this.Owner, Confirmation.CloseApplication))
            {
                CancelBackgroundThreads();
                // Blocks the closing thread for a fixed two seconds after cancellation. Background
                // threads are given that time to stop, but nothing here waits for them to finish.
                Thread.Sleep(2_000);
            }
            else
            {
                e.Cancel = true;
            }
        }
    }

    #endregion // WINDOW METHODS

    #region HANDLERS

    /// <summary>
    /// The tab names the view passes to TabSelectedCommand.
    /// </summary>
    private const string DirectoryTab = nameof(SystemObjectKind.Directory);
    private const string DriveTab = nameof(SystemObjectKind.Drive);

    /// <summary>
    /// The roots of the drives ticked for a scan.
    /// </summary>
    private readonly HashSet<string> checkedDrives = new(StringComparer.OrdinalIgnoreCase);

    private int targetCount;

    /// <summary>
    /// The running scan's cancellation, linked to the window's.
    /// </summary>
    private CancellationTokenSource scanSource;

    private void AppEvents_OnDatabaseEntityUpdated() => RefreshView();

    private void DuplicateFinderViewDirectoriesSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshView();

    private void DuplicateFinderViewDrivesSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshView();

    /// <summary>
    /// Shows the folders (null or the folder tab) or the drives (the drive tab). With null, at
    /// start, the folder the command line names is listed, if it exists.
    /// </summary>
    private void DuplicateFinderView_TabSelectedCommand_Executed(string tab)
    {
        this.IsDriveSelected = tab == DriveTab;
        this.IsDirectorySelected = !this.IsDriveSelected;
        if (tab is null && Directory.Exists(CleanerSettings.GetExtraText()))
        {
            AddDirectories([CleanerSettings.GetExtraText()]);
        }
    }

    /// <summary>
    /// Lists the ready fixed and removable drives, none of them ticked.
    /// </summary>
    private void RefreshDrives()
    {
        this.checkedDrives.Clear();
        this.DuplicateFinderViewDrives.Clear();
        foreach (var drive in DriveInfo.GetDrives().Where(drive => drive.IsReady && drive.DriveType is DriveType.Fixed or DriveType.Removable))
        {
            this.DuplicateFinderViewDrives.Add(new ScanTarget
            {
                Id = ++this.targetCount,
                Name = $"{drive.VolumeLabel} ({drive.RootDirectory.FullName})",
                PathStyle = nameof(SystemObjectKind.Drive),
                Path = drive.RootDirectory.FullName
            });
        }
    }

    private void RefreshView()
    {
        this.TotalDirectoryCount = this.DuplicateFinderViewDirectories.Count;
        this.TotalDriveCount = this.DuplicateFinderViewDrives.Count;
        this.CheckedDriveCount = this.checkedDrives.Count;
        this.HasAvailableDirectories = this.TotalDirectoryCount > 0;
        this.HasAvailableDrives = this.TotalDriveCount > 0;
        this.IsLoading = false;
    }

    private void AddDirectoriesView_Executed(object parameter)
    {
        var dialog = new OpenFolderDialog { Multiselect = true, Title = Mibetix.Common.Wpf.Core.Language.DuplicateFinder.SelectFolders };
        if (dialog.ShowDialog(this.Owner) == true)
        {
            AddDirectories(dialog.FolderNames);
        }
    }

    /// <summary>
    /// Lists the folders not listed yet.
    /// </summary>
    private void AddDirectories(IEnumerable<string> paths)
    {
        foreach (string path in paths)
        {
            if (this.DuplicateFinderViewDirectories.Any(target => string.Equals(target.Path, path, StringComparison.OrdinalIgnoreCase))) continue;
            this.DuplicateFinderViewDirectories.Add(new ScanTarget
            {
                Id = ++this.targetCount,
                Name = path,
                PathStyle = nameof(SystemObjectKind.Directory),
                Path = path
            });
        }
    }

    private void DeleteView(ScanTarget target) => this.DuplicateFinderViewDirectories.Remove(target);

    /// <summary>
    /// Ticks the drive for a scan, or unticks it.
    /// </summary>
    private void CheckOrUncheckView(object parameter)
    {
        if (parameter is not ScanTarget drive) return;
        if (!this.checkedDrives.Remove(drive.Path))
        {
            this.checkedDrives.Add(drive.Path);
        }

        this.CheckedDriveCount = this.checkedDrives.Count;
    }

    private bool ScanDirectoryCommand_CanExecute(object parameter) => !this.IsScanning && this.DuplicateFinderViewDirectories.Count > 0;

    private void ScanDirectoryCommand_Executed(object parameter) => Scan(this.DuplicateFinderViewDirectories.Select(target => target.Path).ToList());

    private bool ScanDriveCommand_CanExecute(object parameter) => !this.IsScanning && this.checkedDrives.Count > 0;

    private void ScanDriveCommand_Executed(object parameter) => Scan(this.checkedDrives.ToList());

    /// <summary>
    /// Finds the duplicates under the roots on a worker, then shows them in the results window. A
    /// cancelled scan shows nothing.
    /// </summary>
    private async void Scan(List<string> roots)
    {
        this.IsScanning = true;
        this.scanSource = CancellationTokenSource.CreateLinkedTokenSource(this.shutdownSource.Token);
        CancellationToken token = this.scanSource.Token;
        try
        {
            await Task.Run(() => DuplicateFinder.Find(roots, token), token);
        }
        catch (OperationCanceledException)
        {
            return;
        }
        finally
        {
            this.IsScanning = false;
        }

        if (token.IsCancellationRequested) return;
        new DuplicateResultsWindow { Owner = this.Owner }.ShowDialog();
    }

    private void CancelScanCommand_Executed(object parameter) => CancelBackgroundThreads();

    private void CancelBackgroundThreads() => this.scanSource?.Cancel();

    private void ShowAboutCommand_Executed(object parameter) => new App.Widgets.DialogWindow { Owner = this.Owner }.ShowDialog();

    private void ShowConfigurationCommand_Executed(object parameter) => new TaskSettingsWindow { Owner = this.Owner }.ShowDialog();

    /// <summary>
    /// The update window, built hidden: it checks, and shows itself only when an update is offered.
    /// </summary>
    private void ShowUpdateCommand_Executed(object parameter) => new App.Widgets.MainWindow2 { Owner = this.Owner };

    #endregion // HANDLERS
}
