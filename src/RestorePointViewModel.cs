/*
 * Backs the restore centre window, which keeps two grouped lists, the repairs' backups and the
 * system restore points, and shows one at a time by tab. The constructor sets the enable flags and
 * wraps each collection in a grouped default view. It then selects the backup tab and starts
 * ReloadEntities, which loads backups and then restore points, recomputing the Has flags after
 * each fill. A finished restore, a delete whose helper returns true, and a new restore point each
 * end with ReloadEntities, so both lists are read again after every change.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

internal sealed partial class RestorePointViewModel : ClosableViewModel
{
    /// <summary>
    /// Backing field of IsLoading, true from construction until ReloadEntities has loaded both
    /// lists; CanCreateRestorePoint returns false while it is set.
    /// </summary>
    private bool isLoading;
    private bool isBackupEnabled;
    private bool hasBackupEntities;
    /// <summary>
    /// Has no property and raises no notification; it is set only around a restore and read only by
    /// CanCreateRestorePoint.
    /// </summary>
    private bool isBusy;
    private bool isSystemRestoreEnabled;
    private bool hasSystemRestoreEntities;
    private bool isBackupSelected;
    private bool isSystemRestoreSelected;
    private ObservableCollection<RestorableEntity> backupEntities;
    /// <summary>
    /// The default views of the two collections are readonly and set once in the constructor, so
    /// their grouping is added exactly once.
    /// </summary>
    private readonly ICollectionView backupEntitiesView;
    private ObservableCollection<RestorableEntity> systemRestoreEntities;
    private readonly ICollectionView systemRestoreEntitiesView;

    /// <summary>
    /// Order matters: the grouped views must wrap the collections before anything fills them, or
    /// the initial items would appear ungrouped.
    /// </summary>
    public RestorePointViewModel(BaseWindow owner) : base(owner)
    {
        IsLoading = true;
        IsBackupEnabled = Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled;
        IsSystemRestoreEnabled = SystemRestoreChecker.IsSystemRestoreEnabled();

        // Both Has flags start false and are later recomputed from the collections' counts by
        // UpdateHasEntities.
        HasBackupEntities = false;
        HasSystemRestoreEntities = false;

        BackupEntities = new ObservableCollection<RestorableEntity>();
        backupEntitiesView = CollectionViewSource.GetDefaultView(BackupEntities);
        // Both views group by the same property name, so items in either tab are shown in the same
        // kind of grouping.
        backupEntitiesView.GroupDescriptions.Add(new PropertyGroupDescription(ResourceLookup.GetString(2041937757)));

        SystemRestoreEntities = new ObservableCollection<RestorableEntity>();
        systemRestoreEntitiesView = CollectionViewSource.GetDefaultView(SystemRestoreEntities);
        systemRestoreEntitiesView.GroupDescriptions.Add(new PropertyGroupDescription(ResourceLookup.GetString(2041937757)));

        // No tab selected: the backups show.
        OnTabSelected(null);

        // Both collections are still empty here, so this leaves both Has flags false until the
        // first load fills them.
        UpdateHasEntities();

        TabSelectedCommand = new RelayCommand<string>(OnTabSelected, default);

        RestoreCommand = new RelayCommand<RestorableEntity>(OnRestore,
                                                     default);

        DeleteCommand = new RelayCommand<RestorableEntity>(OnDelete, default);

        CreateRestorePointCommand = new RelayCommand(OnCreateRestorePoint, CanCreateRestorePoint);

        // This call is not awaited (async void), so the constructor returns while both lists are
        // still loading.
        ReloadEntities();
    }

    public bool IsLoading
    {
        get => isLoading;
        set
        {
            // A notification is raised only on a real change, and every flag property below
            // follows the same pattern.
            if (isLoading != value)
            {
                isLoading = value;
                OnPropertyChanged(ResourceLookup.GetString(2041946677));
            }
        }
    }

    /// <summary>
    /// Changing the setting also runs a follow-up action, so the UI toggle has effects beyond the
    /// displayed flag.
    /// </summary>
    public bool IsBackupEnabled
    {
        get => isBackupEnabled;
        set
        {
            if (isBackupEnabled != value)
            {
                isBackupEnabled = value;
                OnPropertyChanged(ResourceLookup.GetString(2041950553));
                LoadBackupDataAsync();
            }
        }
    }

    public bool HasBackupEntities
    {
        get => hasBackupEntities;
        set
        {
            if (hasBackupEntities != value)
            {
                hasBackupEntities = value;
                OnPropertyChanged(ResourceLookup.GetString(2041950575));
            }
        }
    }

    /// <summary>
    /// As with the backup flag, a change here triggers a follow-up action after the notification.
    /// </summary>
    public bool IsSystemRestoreEnabled
    {
        get => isSystemRestoreEnabled;
        set
        {
            if (isSystemRestoreEnabled != value)
            {
                isSystemRestoreEnabled = value;
                OnPropertyChanged(ResourceLookup.GetString(2041951879));
                LoadSystemRestoreDataAsync();
            }
        }
    }

    public bool HasSystemRestoreEntities
    {
        get => hasSystemRestoreEntities;
        set
        {
            if (hasSystemRestoreEntities != value)
            {
                hasSystemRestoreEntities = value;
                OnPropertyChanged(ResourceLookup.GetString(2041951908));
            }
        }
    }

    public bool IsBackupSelected
    {
        get => isBackupSelected;
        set
        {
            if (isBackupSelected != value)
            {
                isBackupSelected = value;
                OnPropertyChanged(ResourceLookup.GetString(2041951939));
            }
        }
    }

    public bool IsSystemRestoreSelected
    {
        get => isSystemRestoreSelected;
        set
        {
            if (isSystemRestoreSelected != value)
            {
                isSystemRestoreSelected = value;
                OnPropertyChanged(ResourceLookup.GetString(2041951962));
            }
        }
    }

    /// <summary>
    /// These setters raise no notification and replace the collection the grouped view was built
    /// on; reassigning them leaves the view pointing at the old collection.
    /// </summary>
    public ObservableCollection<RestorableEntity> BackupEntities
    {
        get => backupEntities;
        set => backupEntities = value;
    }

    public ObservableCollection<RestorableEntity> SystemRestoreEntities
    {
        get => systemRestoreEntities;
        set => systemRestoreEntities = value;
    }

    public RelayCommand<string> TabSelectedCommand { get; }

    public RelayCommand
        CreateRestorePointCommand { get; }

    public RelayCommand<RestorableEntity> RestoreCommand { get; }
    public RelayCommand<RestorableEntity> DeleteCommand { get; }

    // The handlers run on BackupRestoreViewModel's shared work, as the program's restore centre does.

    /// <summary>
    /// "SystemRestore" shows the restore points; anything else, none included, the backups.
    /// </summary>
    private void OnTabSelected(string tab)
    {
        // Whatever tab is passed, exactly one of the two selection flags is true after this call.
        IsSystemRestoreSelected = BackupRestoreViewModel.IsSystemRestoreTab(tab);
        IsBackupSelected = !IsSystemRestoreSelected;
    }

    private void UpdateHasEntities()
    {
        // The null-conditional makes a missing collection count as empty: null?.Count > 0 is
        // false, as is a count of 0, while 1 or more gives true.
        HasBackupEntities = BackupEntities?.Count > 0;
        HasSystemRestoreEntities = SystemRestoreEntities?.Count > 0;
    }

    private async Task LoadBackupDataAsync()
    {
        // The current enable flag is handed to the reader, and Fill then writes into the very
        // collection the grouped view wraps, so the view stays attached to it.
        var backups = await BackupRestoreViewModel.ReadBackupsAsync(IsBackupEnabled);
        BackupRestoreViewModel.Fill(BackupEntities, backups);
        UpdateHasEntities();
    }

    private async Task LoadSystemRestoreDataAsync()
    {
        var points = await BackupRestoreViewModel.ReadRestorePointsAsync(IsSystemRestoreEnabled);
        BackupRestoreViewModel.Fill(SystemRestoreEntities, points);
        UpdateHasEntities();
    }

    private async void ReloadEntities()
    {
        // The awaits run in sequence, so restore points load only after backups finish, and
        // IsLoading stays true across both, keeping CanCreateRestorePoint false for the whole
        // reload.
        IsLoading = true;
        await LoadBackupDataAsync();
        await LoadSystemRestoreDataAsync();
        IsLoading = false;
    }

    private async void OnRestore(RestorableEntity entity)
    {
        // When the confirmation returns false, the method stops and nothing is changed or
        // reloaded.
        if (!BackupRestoreViewModel.ConfirmRestore(Owner, entity)) return;
        // The restore itself runs on a worker thread through Task.Run, and isBusy covers exactly
        // that span.
        isBusy = true;
        await Task.Run(() => BackupRestoreViewModel.Restore(entity));
        isBusy = false;
        // This reload is not awaited; it sets and clears IsLoading on its own.
        ReloadEntities();
    }

    private void OnDelete(RestorableEntity entity)
    {
        // The lists are reloaded only when Delete returns true, so a declined or failed delete
        // leaves them as they were.
        if (BackupRestoreViewModel.Delete(Owner, entity)) ReloadEntities();
    }

    private void OnCreateRestorePoint(object parameter)
    {
        // Creation runs synchronously on the calling thread, and both lists are read again
        // afterwards.
        BackupRestoreViewModel.CreateRestorePoint();
        ReloadEntities();
    }

    /// <summary>
    /// Returns true only when system restore is enabled and no load or restore is running; for
    /// example, enabled but still loading gives false.
    /// </summary>
    private bool CanCreateRestorePoint(object parameter) => IsSystemRestoreEnabled && !IsLoading && !isBusy;
}
