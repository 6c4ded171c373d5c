/*
 * Backs the window for one selected drive: the constructor fills the title, size and health texts
 * from DriveProvider, builds three empty lists with their default collection views, then starts
 * LoadData. LoadData walks the drive on a background task. On the window's thread it puts the
 * first FirstPageSize rows of each list in view and keeps the rest in the remaining lists until
 * LoadDataWithLimitCommand adds them. Every change to any list recomputes TotalCount for the tab
 * TabType selects, and OrderBySelected re-sorts all three views. Closing the window cancels the
 * walk through shutdownSource and empties the lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using Mibetix.Common.Wpf.Core.Extensions;
using LicenseLanguage = Mibetix.Common.Wpf.Core.Language.License;
using DriveAnalyzerLanguage = Mibetix.Common.Wpf.Core.Language.DriveAnalyzer;
using SortOrder = App.Widgets.SortOrder;

internal sealed partial class DriveAnalyzerViewModel : ClosableViewModel
{
    private string title;

    private bool isLoading;

    private long totalCount;

    private bool isLoadDataVisible;

    private bool hasLimitedFunctionality;

    private object orderBySelected;

    private TabKind tabType;

    private string healthStatusDescription;

    private string totalSizeDescription;

    private string totalFreeSpaceDescription;

    private string totalUsedSpaceDescription;

    private long totalSize;

    private long totalUsedSpace;

    private ObservableCollection<NavigationItem> buttonTabEntities;

    private ObservableCollection<DiskEntry> directoryViewEntities;

    /// <summary>
    /// Default view of DirectoryViewEntities, taken once in the constructor; sorting and the
    /// deferred refresh in ShowRest act on it, and likewise fileView and extensionView for their
    /// lists.
    /// </summary>
    private readonly ICollectionView directoryView;

    private ObservableCollection<DiskEntry> fileViewEntities;

    private readonly ICollectionView fileView;

    private ObservableCollection<DiskEntry> extensionViewEntities;

    private readonly ICollectionView extensionView;

    private RelayCommand loadDataWithLimitCommand;

    private readonly RelayCommand<NavigationItem> tabSelectedCommand;

    private RelayCommand<DiskEntry> deleteCommand;

    private RelayCommand<DiskEntry> openFileLocationCommand;

    private RelayCommand<DiskEntry> openFolderLocationCommand;

    private RelayCommand<DiskEntry> openFilePropertiesCommand;

    private RelayCommand<DiskEntry> openFolderPropertiesCommand;
    /// <summary>
    /// Order matters here: the lists and their views must exist before OrderBySelected is set,
    /// since its setter sorts all three views, and TabType is set before CreateTabButtons so the
    /// directory tab starts selected. LoadData runs last and returns at once, so the window opens
    /// while the drive is still being walked.
    /// </summary>
    public DriveAnalyzerViewModel(AnalyzerWindow window)
        : base(window)
    {
        // The drive name has its backslashes trimmed before the suffix from ResourceLookup is
        // added, e.g. a name of C:\ becomes C:.
        Title = DriveProvider.GetSelectedDrive().GetDisplayName() + " - " + DriveProvider.GetSelectedDrive().Name.Trim('\\') + ResourceLookup.GetString(-2044659803);
        window.Title = Title;
        // Starts in the loading state; only LoadData's completion on the window's thread sets it
        // back to false.
        IsLoading = true;
        IsLoadDataVisible = false;
        HealthStatusDescription = LicenseLanguage.Checking;
        TotalSize = DriveProvider.GetSelectedDrive().TotalSize;
        TotalSizeDescription = string.Format(DriveAnalyzerLanguage.TotalSize, SizeFormatter.Format(TotalSize, 0));
        // Used space is total size minus available space, e.g. a 500 GB drive with 120 GB
        // available shows 380 GB used.
        TotalUsedSpace = DriveProvider.GetSelectedDrive().TotalSize - DriveProvider.GetSelectedDrive().GetAvailableSpace();
        TotalUsedSpaceDescription = string.Format(DriveAnalyzerLanguage.UsedSpace, SizeFormatter.Format(TotalUsedSpace, 0));
        TotalFreeSpaceDescription = string.Format(DriveAnalyzerLanguage.FreeSpace, SizeFormatter.Format(DriveProvider.GetSelectedDrive().GetAvailableSpace(), 0));
        // GetHealth runs synchronously, so this replaces the Checking text before the constructor
        // returns; any level other than Good, Warning or Failure shows the unknown text.
        HealthStatusDescription = DriveProvider.GetHealth() switch
        {
            HealthLevel.Good => DriveAnalyzerLanguage.HealthStatusSuccess,
            HealthLevel.Warning => DriveAnalyzerLanguage.HealthStatusWarning,
            HealthLevel.Failure => DriveAnalyzerLanguage.HealthStatusFailure,
            _ => DriveAnalyzerLanguage.HealthStatusUnknown,
        };
        DirectoryViewEntities = new ObservableCollection<DiskEntry>();
        // Each view is the default one WPF keeps for that collection, so any control bound to the
        // same collection shares its sort. The handler recomputes TotalCount on every add, remove
        // or clear.
        directoryView = CollectionViewSource.GetDefaultView(DirectoryViewEntities);
        directoryView.CollectionChanged += OnDirectoryViewChanged;
        FileViewEntities = new ObservableCollection<DiskEntry>();
        fileView = CollectionViewSource.GetDefaultView(FileViewEntities);
        fileView.CollectionChanged += OnFileViewChanged;
        ExtensionViewEntities = new ObservableCollection<DiskEntry>();
        extensionView = CollectionViewSource.GetDefaultView(ExtensionViewEntities);
        extensionView.CollectionChanged += OnExtensionViewChanged;
        // Set before CreateTabButtons, which marks as selected the button whose kind equals
        // TabType.
        TabType = TabKind.Directory;
        ButtonTabEntities = new ObservableCollection<NavigationItem>();
        CreateTabButtons();
        // The first assignment always differs from the null field, so ApplyOrder sorts all three
        // views by size, largest first, before any rows arrive.
        OrderBySelected = SortOrder.SizeDescending;
        // This command runs only when CanLoadDataWithLimit allows it; the row commands below pass
        // null for that check.
        LoadDataWithLimitCommand = new RelayCommand(LoadDataWithLimit, CanLoadDataWithLimit);
        tabSelectedCommand = new RelayCommand<NavigationItem>(SelectTab, null);
        DeleteCommand = new RelayCommand<DiskEntry>(Delete, null);
        OpenFileLocationCommand = new RelayCommand<DiskEntry>(OpenFileLocation, null);
        OpenFolderLocationCommand = new RelayCommand<DiskEntry>(OpenFolderLocation, null);
        OpenFilePropertiesCommand = new RelayCommand<DiskEntry>(OpenFileProperties, null);
        OpenFolderPropertiesCommand = new RelayCommand<DiskEntry>(OpenFolderProperties, null);
        LoadData();
    }

    public string Title
    {
        get
        {
            return title;
        }
        set
        {
            // Each setter in this class that notifies stores the value and raises a change notice
            // only when the value differs.
            if (title != value)
            {
                title = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044709493));
            }
        }
    }

    public bool IsLoading
    {
        get
        {
            return isLoading;
        }
        set
        {
            if (isLoading != value)
            {
                isLoading = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044709999));
            }
        }
    }

    public long TotalCount
    {
        get
        {
            return totalCount;
        }
        set
        {
            if (totalCount != value)
            {
                totalCount = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044660238));
            }
        }
    }

    public bool IsLoadDataVisible
    {
        get
        {
            return isLoadDataVisible;
        }
        set
        {
            if (isLoadDataVisible != value)
            {
                isLoadDataVisible = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044713543));
            }
        }
    }

    public bool HasLimitedFunctionality
    {
        get
        {
            return hasLimitedFunctionality;
        }
        set
        {
            if (hasLimitedFunctionality != value)
            {
                hasLimitedFunctionality = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044713599));
            }
        }
    }

    public object OrderBySelected
    {
        get
        {
            return orderBySelected;
        }
        set
        {
            // The field is typed object, so this is a reference comparison; ApplyOrder runs before
            // the notice, so the views are already re-sorted when bindings react.
            if (orderBySelected != value)
            {
                orderBySelected = value;
                ApplyOrder(value);
                OnPropertyChanged(ResourceLookup.GetString(-2044713526));
            }
        }
    }

    public TabKind TabType
    {
        get
        {
            return tabType;
        }
        set
        {
            // Changing TabType alone leaves TotalCount as it was; SelectTab calls UpdateTotalCount
            // after setting it.
            if (tabType != value)
            {
                tabType = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044709919));
            }
        }
    }

    public string HealthStatusDescription
    {
        get
        {
            return healthStatusDescription;
        }
        set
        {
            if (healthStatusDescription != value)
            {
                healthStatusDescription = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044717143));
            }
        }
    }

    public string TotalSizeDescription
    {
        get
        {
            return totalSizeDescription;
        }
        set
        {
            if (totalSizeDescription != value)
            {
                totalSizeDescription = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044717129));
            }
        }
    }

    public string TotalFreeSpaceDescription
    {
        get
        {
            return totalFreeSpaceDescription;
        }
        set
        {
            if (totalFreeSpaceDescription != value)
            {
                totalFreeSpaceDescription = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044717166));
            }
        }
    }

    public string TotalUsedSpaceDescription
    {
        get
        {
            return totalUsedSpaceDescription;
        }
        set
        {
            if (totalUsedSpaceDescription != value)
            {
                totalUsedSpaceDescription = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044717070));
            }
        }
    }

    public long TotalSize
    {
        get
        {
            return totalSize;
        }
        set
        {
            if (totalSize != value)
            {
                totalSize = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044717102));
            }
        }
    }

    public long TotalUsedSpace
    {
        get
        {
            return totalUsedSpace;
        }
        set
        {
            if (totalUsedSpace != value)
            {
                totalUsedSpace = value;
                OnPropertyChanged(ResourceLookup.GetString(-2044717534));
            }
        }
    }

    /// <summary>
    /// The collection properties raise no change notice, so bindings keep the collection they first
    /// read; change the contents rather than assigning a new collection.
    /// </summary>
    public ObservableCollection<NavigationItem> ButtonTabEntities
    {
        get
        {
            return buttonTabEntities;
        }
        set
        {
            buttonTabEntities = value;
        }
    }

    /// <summary>
    /// directoryView was taken from the first collection assigned here; assigning another would
    /// leave the view, its sort and its count handler on the old one. The same holds for the file
    /// and extension lists.
    /// </summary>
    public ObservableCollection<DiskEntry> DirectoryViewEntities
    {
        get
        {
            return directoryViewEntities;
        }
        set
        {
            directoryViewEntities = value;
        }
    }

    public ObservableCollection<DiskEntry> FileViewEntities
    {
        get
        {
            return fileViewEntities;
        }
        set
        {
            fileViewEntities = value;
        }
    }

    public ObservableCollection<DiskEntry> ExtensionViewEntities
    {
        get
        {
            return extensionViewEntities;
        }
        set
        {
            extensionViewEntities = value;
        }
    }

    public RelayCommand LoadDataWithLimitCommand
    {
        get
        {
            return loadDataWithLimitCommand;
        }
        private set
        {
            loadDataWithLimitCommand = value;
        }
    }

    public RelayCommand<NavigationItem> TabSelectedCommand => tabSelectedCommand;

    public RelayCommand<DiskEntry> DeleteCommand
    {
        get
        {
            return deleteCommand;
        }
        private set
        {
            deleteCommand = value;
        }
    }

    public RelayCommand<DiskEntry> OpenFileLocationCommand
    {
        get
        {
            return openFileLocationCommand;
        }
        private set
        {
            openFileLocationCommand = value;
        }
    }

    public RelayCommand<DiskEntry> OpenFolderLocationCommand
    {
        get
        {
            return openFolderLocationCommand;
        }
        private set
        {
            openFolderLocationCommand = value;
        }
    }

    public RelayCommand<DiskEntry> OpenFilePropertiesCommand
    {
        get
        {
            return openFilePropertiesCommand;
        }
        private set
        {
            openFilePropertiesCommand = value;
        }
    }

    public RelayCommand<DiskEntry> OpenFolderPropertiesCommand
    {
        get
        {
            return openFolderPropertiesCommand;
        }
        private set
        {
            openFolderPropertiesCommand = value;
        }
    }

    /// <summary>
    /// Cancelling first lets the walk stop and keeps its result off the lists, since LoadData
    /// checks the token before Invoke. Each Clear raises its view's change event, so TotalCount
    /// reaches zero once all three are empty. The close itself goes ahead, since e is left
    /// untouched.
    /// </summary>
    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        shutdownSource.Cancel();
        DirectoryViewEntities.Clear();
        FileViewEntities.Clear();
        ExtensionViewEntities.Clear();
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    /// <summary>
    /// The rows each list shows once the drive is walked, its largest; LoadDataWithLimit adds the
    /// rest.
    /// </summary>
    private const int FirstPageSize = 100;

    /// <summary>
    /// Rows past the first page of each list, waiting for LoadDataWithLimit; set on the window's
    /// thread in LoadData and replaced by empty lists once shown.
    /// </summary>
    private List<DiskEntry> remainingDirectoryEntities = [];

    private List<DiskEntry> remainingFileEntities = [];

    private List<DiskEntry> remainingExtensionEntities = [];

    /// <summary>
    /// Walks the drive in the background until the window closes; then, on the window's thread,
    /// each list shows its first page and the licence decides whether the rest may be loaded.
    /// </summary>
    private void LoadData()
    {
        // Keeps CanLoadDataWithLimit false until the walk finishes.
        IsLoading = true;
        // The token and root path are read on the calling thread; the token also goes to Task.Run,
        // so a close before the task starts keeps it from running at all.
        CancellationToken token = shutdownSource.Token;
        string root = DriveProvider.GetSelectedDrive().RootDirectory.FullName;
        Task.Run(() =>
        {
            // Runs off the window's thread; Analyze gets the token so it can stop when the window
            // closes. If it throws, the Invoke below never runs and IsLoading stays true.
            var (directories, files, extensions) = DriveProvider.Analyze(root, token);
            // After a close the lists have already been cleared, so the result is dropped instead
            // of refilling them.
            if (token.IsCancellationRequested) return;
            // The lists are bound to views on the window's thread, so every change to them and to
            // the flags happens inside Invoke.
            Invoke(() =>
            {
                remainingDirectoryEntities = ShowFirstPage(DirectoryViewEntities, directories);
                remainingFileEntities = ShowFirstPage(FileViewEntities, files);
                remainingExtensionEntities = ShowFirstPage(ExtensionViewEntities, extensions);
                // True when any list had more than FirstPageSize rows, e.g. 250 directories, 80
                // files and 40 extensions leave 150 directories, so the load option shows.
                IsLoadDataVisible = remainingDirectoryEntities.Count > 0 || remainingFileEntities.Count > 0 || remainingExtensionEntities.Count > 0;
                // Either a restricted licence or one that fails IsValid limits the window; IsValid
                // is not called when IsRestricted is already true.
                HasLimitedFunctionality = LicenseChecker2.IsRestricted(LicenseContext.LicenseEntity) || !LicenseChecker2.IsValid(LicenseContext.LicenseEntity);
                // Cleared last, so the command's check sees the final flags the first time it can
                // pass.
                IsLoading = false;
            });
        }, token);
    }

    /// <summary>
    /// Shows the first page of the entries, which come largest first, and gives the rest.
    /// </summary>
    private static List<DiskEntry> ShowFirstPage(ObservableCollection<DiskEntry> entities, List<DiskEntry> entries)
    {
        // Takes up to FirstPageSize rows in the order given, e.g. 250 entries put 100 in the list;
        // each Add raises the view's change event.
        foreach (DiskEntry entry in entries.Take(FirstPageSize))
        {
            entities.Add(entry);
        }

        // Skipping past the end gives an empty list, so 100 entries or fewer leave nothing to load
        // later.
        return entries.Skip(FirstPageSize).ToList();
    }

    /// <summary>
    /// All three must hold, e.g. 150 rows left with loading done but a restricted licence still
    /// keeps the command disabled.
    /// </summary>
    private bool CanLoadDataWithLimit(object parameter) => IsLoadDataVisible && !IsLoading && !HasLimitedFunctionality;

    /// <summary>
    /// Adds the rows left out of the first pages; each view sorts once, after its rows are in.
    /// </summary>
    private void LoadDataWithLimit(object parameter)
    {
        // Each list's leftovers go in under a deferred refresh, so its view sorts once rather than
        // per row.
        ShowRest(directoryView, DirectoryViewEntities, remainingDirectoryEntities);
        ShowRest(fileView, FileViewEntities, remainingFileEntities);
        ShowRest(extensionView, ExtensionViewEntities, remainingExtensionEntities);
        // Emptied so a second run would add nothing twice.
        remainingDirectoryEntities = [];
        remainingFileEntities = [];
        remainingExtensionEntities = [];
        // Hiding the load option also makes CanLoadDataWithLimit false, so the command cannot run
        // again.
        IsLoadDataVisible = false;
    }

    private static void ShowRest(ICollectionView view, ObservableCollection<DiskEntry> entities, List<DiskEntry> rest)
    {
        // DeferRefresh holds the view's refresh until the using block ends; then it re-sorts once
        // with its current SortDescriptions.
        using (view.DeferRefresh())
        {
            foreach (DiskEntry entry in rest)
            {
                entities.Add(entry);
            }
        }
    }

    /// <summary>
    /// All three handlers do the same: the count is recomputed for the selected tab, whichever list
    /// changed.
    /// </summary>
    private void OnDirectoryViewChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateTotalCount();

    private void OnFileViewChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateTotalCount();

    private void OnExtensionViewChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateTotalCount();

    /// <summary>
    /// The count shown is the selected tab's rows.
    /// </summary>
    private void UpdateTotalCount() => TotalCount = TabType switch
    {
        TabKind.Directory => DirectoryViewEntities.Count,
        TabKind.File => FileViewEntities.Count,
        _ => ExtensionViewEntities.Count
    };

    /// <summary>
    /// One tab a list, named by its text; the selected one is the list TabType names.
    /// </summary>
    private void CreateTabButtons()
    {
        // Enum.GetValues yields each TabKind value in ascending order, which sets the tab order;
        // Id keeps the value as an int so SelectTab can cast it back. Any kind other than
        // Directory or File is labelled Extensions.
        foreach (TabKind kind in Enum.GetValues<TabKind>())
        {
            ButtonTabEntities.Add(new NavigationItem
            {
                Id = (int)kind,
                Name = kind switch
                {
                    TabKind.Directory => DriveAnalyzerLanguage.Directories,
                    TabKind.File => DriveAnalyzerLanguage.Files,
                    _ => DriveAnalyzerLanguage.Extensions
                },
                IsSelected = kind == TabType
            });
        }
    }

    private void SelectTab(NavigationItem button)
    {
        // Casts the button's Id back to TabKind, matching how CreateTabButtons stored it.
        TabType = (TabKind)button.Id;
        foreach (NavigationItem tab in ButtonTabEntities)
        {
            // Reference comparison: only the instance passed in stays selected, every other tab is
            // cleared.
            tab.IsSelected = tab == button;
        }

        // Needed because the TabType setter does not refresh TotalCount, e.g. moving from 100
        // directory rows to a file tab with 40 rows shows 40.
        UpdateTotalCount();
    }

    /// <summary>
    /// Sorts the three lists by size, largest first, or else by element.
    /// </summary>
    private void ApplyOrder(object order)
    {
        // The same order goes to all three views, so switching tabs keeps the sort.
        foreach (ICollectionView view in new[] { directoryView, fileView, extensionView })
        {
            // Cleared first so the new description replaces the old one instead of becoming a
            // tie-breaker behind it.
            view.SortDescriptions.Clear();
            // Only a boxed SortOrder.SizeDescending matches; any other value, null included, sorts
            // by Element ascending.
            view.SortDescriptions.Add(order is SortOrder.SizeDescending
                ? new SortDescription(nameof(DiskEntry.Size), ListSortDirection.Descending)
                : new SortDescription(nameof(DiskEntry.Element), ListSortDirection.Ascending));
        }
    }

    /// <summary>
    /// Once confirmed, deletes the row's file or folder; the row goes only when it is deleted. The
    /// handlers take no row when the list's menu opens where none is selected.
    /// </summary>
    private void Delete(DiskEntry entry)
    {
        // The checks run in order and stop at the first that fails: a null row shows no dialog, a
        // declined dialog deletes nothing, and a failed delete leaves the row in place.
        if (entry is null || !ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.DeleteElement) || !DriveProvider.Delete(entry.Element)) return;
        // Remove returns false when the row is not a directory row, so the file list is tried
        // next; the extension list is never changed here.
        if (!DirectoryViewEntities.Remove(entry))
        {
            FileViewEntities.Remove(entry);
        }
    }

    /// <summary>
    /// Each row handler ignores a null row; a file row goes through OpenLocation, while a folder
    /// row goes through Open.
    /// </summary>
    private void OpenFileLocation(DiskEntry entry)
    {
        if (entry is not null) ProcessLauncher.OpenLocation(entry.Element);
    }

    private void OpenFolderLocation(DiskEntry entry)
    {
        if (entry is not null) ProcessLauncher.Open(entry.Element);
    }

    private void OpenFileProperties(DiskEntry entry)
    {
        if (entry is not null) ProcessLauncher.ShowProperties(entry.Element);
    }

    private void OpenFolderProperties(DiskEntry entry)
    {
        // Same call as OpenFileProperties, made for a folder row.
        if (entry is not null) ProcessLauncher.ShowProperties(entry.Element);
    }
}
