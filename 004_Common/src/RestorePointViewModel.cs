using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using ViewModelBase = ClosableViewModel;
using ad = BaseWindow;
using lz = RestorableEntity;
using pj = SystemRestoreChecker;

internal sealed partial class RestorePointViewModel : ViewModelBase
{
    private bool isLoading;
    private bool isBackupEnabled;
    private bool hasBackupEntities;
    private bool isBusy;
    private bool isSystemRestoreEnabled;
    private bool hasSystemRestoreEntities;
    private bool isBackupSelected;
    private bool isSystemRestoreSelected;
    private ObservableCollection<lz> backupEntities;
    private readonly ICollectionView backupEntitiesView;
    private ObservableCollection<lz> systemRestoreEntities;
    private readonly ICollectionView systemRestoreEntitiesView;

    /// <summary>
    /// Order matters: the grouped views must wrap the collections before anything fills them, or
    /// the initial items would appear ungrouped.
    /// </summary>
    public RestorePointViewModel(ad a) : base(a)
    {
        IsLoading = true;
        IsBackupEnabled = Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled;
        IsSystemRestoreEnabled = pj.IsSystemRestoreEnabled();

        HasBackupEntities = false;
        HasSystemRestoreEntities = false;

        BackupEntities = new ObservableCollection<lz>();
        backupEntitiesView = CollectionViewSource.GetDefaultView(BackupEntities);
        // Both views group by the same property name, so items in either tab are shown in the same
        // kind of grouping.
        backupEntitiesView.GroupDescriptions.Add(new PropertyGroupDescription(ResourceLookup.bev(2041937757)));

        SystemRestoreEntities = new ObservableCollection<lz>();
        systemRestoreEntitiesView = CollectionViewSource.GetDefaultView(SystemRestoreEntities);
        systemRestoreEntitiesView.GroupDescriptions.Add(new PropertyGroupDescription(ResourceLookup.bev(2041937757)));

        // The null cast selects the string overload, loading with no tab selected.
        aze((string)null);

        azf();

        TabSelectedCommand = new RelayCommand<string>(aze, default);

        RestoreCommand = new RelayCommand<lz>(aze,
                                                     default);

        DeleteCommand = new RelayCommand<lz>(azf, default);

        CreateRestorePointCommand = new RelayCommand(aze, drr);

        aze();
    }

    public bool IsLoading
    {
        get => isLoading;
        set
        {
            if (isLoading != value)
            {
                isLoading = value;
                blr(ResourceLookup.bev(2041946677));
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
                blr(ResourceLookup.bev(2041950553));
                azg();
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
                blr(ResourceLookup.bev(2041950575));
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
                blr(ResourceLookup.bev(2041951879));
                azh();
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
                blr(ResourceLookup.bev(2041951908));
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
                blr(ResourceLookup.bev(2041951939));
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
                blr(ResourceLookup.bev(2041951962));
            }
        }
    }

    /// <summary>
    /// These setters raise no notification and replace the collection the grouped view was built
    /// on; reassigning them leaves the view pointing at the old collection.
    /// </summary>
    public ObservableCollection<lz> BackupEntities
    {
        get => backupEntities;
        set => backupEntities = value;
    }

    public ObservableCollection<lz> SystemRestoreEntities
    {
        get => systemRestoreEntities;
        set => systemRestoreEntities = value;
    }

    public RelayCommand<string> TabSelectedCommand { get; }

    public RelayCommand
        CreateRestorePointCommand { get; }

    public RelayCommand<lz> RestoreCommand { get; }
    public RelayCommand<lz> DeleteCommand { get; }

    // The handlers run on BackupRestoreViewModel's shared work, as the program's restore centre does.

    /// <summary>
    /// "SystemRestore" shows the restore points; anything else, none included, the backups.
    /// </summary>
    private void aze(string a)
    {
        IsSystemRestoreSelected = BackupRestoreViewModel.IsSystemRestoreTab(a);
        IsBackupSelected = !IsSystemRestoreSelected;
    }

    private void azf()
    {
        HasBackupEntities = BackupEntities?.Count > 0;
        HasSystemRestoreEntities = SystemRestoreEntities?.Count > 0;
    }

    private async Task azg()
    {
        var backups = await BackupRestoreViewModel.ReadBackupsAsync(IsBackupEnabled);
        BackupRestoreViewModel.Fill(BackupEntities, backups);
        azf();
    }

    private async Task azh()
    {
        var points = await BackupRestoreViewModel.ReadRestorePointsAsync(IsSystemRestoreEnabled);
        BackupRestoreViewModel.Fill(SystemRestoreEntities, points);
        azf();
    }

    private async void aze()
    {
        IsLoading = true;
        await azg();
        await azh();
        IsLoading = false;
    }

    private async void aze(lz a)
    {
        if (!BackupRestoreViewModel.ConfirmRestore(Owner, a)) return;
        isBusy = true;
        await Task.Run(() => BackupRestoreViewModel.Restore(a));
        isBusy = false;
        aze();
    }

    private void azf(lz a)
    {
        if (BackupRestoreViewModel.Delete(Owner, a)) aze();
    }

    private void aze(object a)
    {
        BackupRestoreViewModel.CreateRestorePoint();
        aze();
    }

    private bool drr(object a) => IsSystemRestoreEnabled && !IsLoading && !isBusy;
}
