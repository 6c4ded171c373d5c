using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using DelegateCommand = RelayCommand;
using Texts = Mibetix.Common.Wpf.Core.Language;

[SuppressMessage("ReSharper", "ArrangeConstructorOrDestructorBody")]
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeNotEvident")]
internal sealed partial class BackupRestoreViewModel : ClosableViewModel
{
    #region Attributes

    private bool isLoading;

    private bool isBackupEnabled;
    private bool hasBackupEntities;
    private bool isRestoring;

    private bool isSystemRestoreEnabled;
    private bool hasSystemRestoreEntities;

    private bool isBackupSelected;
    private bool isSystemRestoreSelected;

    private ObservableCollection<RestorableEntity> backupEntities;
    private readonly ICollectionView backupView;
    private ObservableCollection<RestorableEntity> systemRestoreEntities;
    private readonly ICollectionView systemRestoreView;

    #endregion

    /// <summary>
    /// The backup and restore-point lists are filled only by the setters and load calls below.
    /// Nothing else in this constructor adds entries.
    /// </summary>
    public BackupRestoreViewModel(BaseWindow window) : base(window)
    {
        IsLoading = true;
        // The backing field starts false, so a true setting here changes the value and starts
        // LoadBackupDataAsync from the setter.
        IsBackupEnabled = Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled;
        IsSystemRestoreEnabled = SystemRestoreChecker.IsSystemRestoreEnabled();
        // Both backing fields already hold false, so these assignments raise no change
        // notification.
        HasBackupEntities = false;
        HasSystemRestoreEntities = false;

        // backupView is taken from this exact instance. Assigning BackupEntities again later
        // leaves the view on the old collection.
        BackupEntities = new ObservableCollection<RestorableEntity>();
        backupView = CollectionViewSource.GetDefaultView(BackupEntities);
        // Entries are shown in groups keyed by their GroupType value.
        backupView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(RestorableEntity.GroupType)));

        SystemRestoreEntities = new ObservableCollection<RestorableEntity>();
        // The same rule applies here: the view stays tied to this instance of
        // SystemRestoreEntities.
        systemRestoreView = CollectionViewSource.GetDefaultView(SystemRestoreEntities);
        systemRestoreView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(RestorableEntity.GroupType)));

        OnTabSelected(null);
        RefreshData();

        TabSelectedCommand = new RelayCommand<string>(OnTabSelected, null);
        RestoreCommand = new RelayCommand<RestorableEntity>(OnRestore, null);
        DeleteCommand = new RelayCommand<RestorableEntity>(OnDelete, null);
        CreateRestorePointCommand = new DelegateCommand(OnCreateRestorePoint, CanCreateRestorePoint);
        LoadData();
    }

    #region Properties

    public bool IsLoading
    {
        get => isLoading;
        set
        {
            if (isLoading != value)
            {
                isLoading = value;
                NotifyPropertyChanged();
            }
        }
    }

    public bool IsBackupEnabled
    {
        get => isBackupEnabled;
        set
        {
            if (isBackupEnabled != value)
            {
                isBackupEnabled = value;
                NotifyPropertyChanged();
                // Each real change reloads the backup list. Assigning the current value again does
                // not reload it.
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
                NotifyPropertyChanged();
            }
        }
    }

    public bool IsSystemRestoreEnabled
    {
        get => isSystemRestoreEnabled;
        set
        {
            if (isSystemRestoreEnabled != value)
            {
                isSystemRestoreEnabled = value;
                NotifyPropertyChanged();
                // Each real change reloads the restore-point list. Assigning the current value
                // again does not reload it.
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
                NotifyPropertyChanged();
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
                NotifyPropertyChanged();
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
                NotifyPropertyChanged();
            }
        }
    }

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
    public RelayCommand<RestorableEntity> RestoreCommand { get; }
    public RelayCommand<RestorableEntity> DeleteCommand { get; }
    public DelegateCommand CreateRestorePointCommand { get; }

    #endregion

    /// <summary>
    /// "SystemRestore" shows the restore points; anything else, none included, the backups.
    /// </summary>
    private void OnTabSelected(string tab)
    {
        IsSystemRestoreSelected = tab == "SystemRestore";
        IsBackupSelected = !IsSystemRestoreSelected;
    }

    private void RefreshData()
    {
        HasBackupEntities = BackupEntities?.Count > 0;
        HasSystemRestoreEntities = SystemRestoreEntities?.Count > 0;
    }

    /// <summary>
    /// Saves whether backups are kept, then lists them, none while they are off.
    /// </summary>
    private async Task LoadBackupDataAsync()
    {
        Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled = IsBackupEnabled;
        Mibetix.Common.Wpf.Core.Configuration.Manager.Save();
        bool isBackupEnabled = IsBackupEnabled;
        var backups = await Task.Run(() =>
        {
            if (!isBackupEnabled) return [];
            using var store = new ReportBuilder(CleanerSettings.GetCleanerType(), false);
            return store.GetAll().Select(RestorableEntity.FromBackup).ToList();
        });
        BackupEntities.Clear();
        foreach (var backup in backups) BackupEntities.Add(backup);
        RefreshData();
    }

    /// <summary>
    /// Lists the restore points while system restore is on.
    /// </summary>
    private async Task LoadSystemRestoreDataAsync()
    {
        bool isSystemRestoreEnabled = IsSystemRestoreEnabled;
        var points = await Task.Run(() => isSystemRestoreEnabled ? SystemRestoreChecker.GetRestorePoints() : []);
        SystemRestoreEntities.Clear();
        foreach (var point in points) SystemRestoreEntities.Add(point);
        RefreshData();
    }

    private async void LoadData()
    {
        IsLoading = true;
        await LoadBackupDataAsync();
        await LoadSystemRestoreDataAsync();
        IsLoading = false;
    }

    /// <summary>
    /// Restores a backup, or hands a restore point to Windows, once the user agrees.
    /// </summary>
    private async void OnRestore(RestorableEntity entity)
    {
        if (entity is null || !ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Texts.Confirmation.SystemRestore)) return;
        isRestoring = true;
        await Task.Run(() =>
        {
            if (entity.IsSystemRestore)
            {
                SystemRestoreChecker.Restore(entity.Id);
                return;
            }

            using var store = new ReportBuilder(CleanerSettings.GetCleanerType(), false);
            store.Restore(entity.Id);
        });
        isRestoring = false;
        LoadData();
    }

    private void OnDelete(RestorableEntity entity)
    {
        if (entity is null || !ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Texts.Confirmation.DeleteElementLoss)) return;
        using (var store = new ReportBuilder(CleanerSettings.GetCleanerType(), false))
        {
            store.Delete(entity.Id);
        }

        LoadData();
    }

    /// <summary>
    /// Makes a restore point named after the current tool.
    /// </summary>
    private void OnCreateRestorePoint(object parameter)
    {
        SystemRestoreChecker.CreateRestorePoint(typeof(Texts.Application).GetProperty(CleanerSettings.GetCleanerType().ToString())?.GetValue(null) as string ?? string.Empty);
        LoadData();
    }

    private bool CanCreateRestorePoint(object parameter) => IsSystemRestoreEnabled && !IsLoading && !isRestoring;
}
