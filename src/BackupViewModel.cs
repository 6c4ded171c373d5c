using Mibetix.Common.Database.Entity;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;


internal sealed partial class BackupViewModel : CancellableWindowBase
{
    #region Fields

	private bool _isLoading;
    private bool _isBackupEnabled;
    private bool _hasBackupEntities;
    private bool _isRefreshing;
    private bool _isSystemRestoreEnabled;
    private bool _hasSystemRestoreEntities;
    private ObservableCollection<RestorableEntity> _backupEntities;
    private readonly ICollectionView _backupCollectionView;
    private ObservableCollection<RestorableEntity> _systemRestoreEntities;
    private readonly ICollectionView _systemRestoreCollectionView;
    private bool _isbackupSelected;
    private bool _isSystemRestoreSelected;
	private readonly RelayCommand<string> _tabSelectedCommand;
	private readonly RelayCommand<RestorableEntity> _restoreCommand;
    private readonly RelayCommand<RestorableEntity> _deleteCommand;
    private readonly RelayCommand _createNewRestorePointCommand;

	#endregion

    #region Constructor(s)

    /// <summary>
    /// The collections must be assigned before their default views are taken, because each view is
    /// bound to the collection instance given here.
    /// </summary>
    public BackupViewModel(BaseWindow window) : base(window)
    {
        IsLoading = true;
        IsBackupEnabled = Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled;
        IsSystemRestoreEnabled = SystemRestoreChecker.IsSystemRestoreEnabled();
        HasBackupEntities = false;
        HasSystemRestoreEntities = false;

        BackupEntities = [];
        _backupCollectionView = CollectionViewSource.GetDefaultView(BackupEntities);
        // Both views group items by the GroupType property name; items without that property fall
        // into a single group.
        _backupCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(RestorableEntity.GroupType)));

        SystemRestoreEntities = [];
        _systemRestoreCollectionView = CollectionViewSource.GetDefaultView(SystemRestoreEntities);
        _systemRestoreCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(RestorableEntity.GroupType)));

        // Runs with a null tab name before the commands exist, so the initial tab state is set
        // before loading.
        HandleTabSelectedRestore(null);
        LoadEntities();

        _tabSelectedCommand = new(HandleTabSelectedRestore, null);
        _restoreCommand = new(HandleRestore, null);
        _deleteCommand = new(HandleDelete, null);
        // Create-restore-point runs HandleCreateRestorePoint and is enabled only while CanCreateRestorePoint
        // allows it.
        _createNewRestorePointCommand = new(HandleCreateRestorePoint, CanCreateRestorePoint);

        HandleRefresh();
    }

    #endregion

    #region Properties

    public bool IsLoading
	{
        get => _isLoading;
        set
        {
            // Each setter raises PropertyChanged only on a real change, so assigning the same
            // value causes no binding update.
            if (_isLoading != value)
            {
                _isLoading = value;
                OnPropertyChanged();
            }
        }
    }

	public bool IsBackupEnabled
    {
        get => _isBackupEnabled;
        set
        {
            if (_isBackupEnabled != value)
            {
                _isBackupEnabled = value;
                OnPropertyChanged();
				// Changing the backup flag reloads the backup list right away, after listeners are
				// notified.
				RefreshBackupItems();
            }
        }
    }

	public bool HasBackupEntities
	{
		get => _hasBackupEntities;
		set
		{
			if (_hasBackupEntities != value)
			{
				_hasBackupEntities = value;
				OnPropertyChanged();
			}
		}
	}

	public bool IsSystemRestoreEnabled
    {
        get => _isSystemRestoreEnabled;
        set
        {
            if (_isSystemRestoreEnabled != value)
            {
                _isSystemRestoreEnabled = value;
                OnPropertyChanged();
                // Same rule for system restore: a real change triggers an immediate refresh of
                // that list.
                RefreshSystemRestoreItems();
            }
        }
    }

    public bool HasSystemRestoreEntities
    {
        get => _hasSystemRestoreEntities;
        set
        {
            if (_hasSystemRestoreEntities != value)
            {
                _hasSystemRestoreEntities = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Replacing either collection does not update the view built in the constructor, which keeps
    /// the old instance.
    /// </summary>
    public ObservableCollection<RestorableEntity> BackupEntities
    {
        get => _backupEntities;
        set => _backupEntities = value;
    }

    public ObservableCollection<RestorableEntity> SystemRestoreEntities
    {
        get => _systemRestoreEntities;
        set => _systemRestoreEntities = value;
    }

    public bool IsBackupSelected
	{
        get => _isbackupSelected;
        set
        {
            if (_isbackupSelected != value)
            {
                _isbackupSelected = value;
                OnPropertyChanged();
			}
		}
	}

    public bool IsSystemRestoreSelected
    {
        get => _isSystemRestoreSelected;
        set
        {
            if (_isSystemRestoreSelected != value)
            {
                _isSystemRestoreSelected = value;
                OnPropertyChanged();
            }
        }
    }

    public RelayCommand<string> TabSelectedCommand => _tabSelectedCommand;

    public RelayCommand<RestorableEntity> RestoreCommand => _restoreCommand;

    public RelayCommand<RestorableEntity> DeleteCommand => _deleteCommand;

    public RelayCommand CreateRestorePointCommand => _createNewRestorePointCommand;

    #endregion

    // The handlers run on BackupRestoreViewModel's shared work, as the program's restore centre does.

    /// <summary>
    /// "SystemRestore" shows the restore points; anything else, none included, the backups.
    /// </summary>
    private void HandleTabSelectedRestore(string tab)
    {
        IsSystemRestoreSelected = BackupRestoreViewModel.IsSystemRestoreTab(tab);
        IsBackupSelected = !IsSystemRestoreSelected;
    }

    private void LoadEntities()
    {
        HasBackupEntities = BackupEntities?.Count > 0;
        HasSystemRestoreEntities = SystemRestoreEntities?.Count > 0;
    }

    private async Task RefreshBackupItems()
    {
        var backups = await BackupRestoreViewModel.ReadBackupsAsync(IsBackupEnabled);
        BackupRestoreViewModel.Fill(BackupEntities, backups);
        LoadEntities();
    }

    private async Task RefreshSystemRestoreItems()
    {
        var points = await BackupRestoreViewModel.ReadRestorePointsAsync(IsSystemRestoreEnabled);
        BackupRestoreViewModel.Fill(SystemRestoreEntities, points);
        LoadEntities();
    }

    private async void HandleRefresh()
    {
        IsLoading = true;
        await RefreshBackupItems();
        await RefreshSystemRestoreItems();
        IsLoading = false;
    }

    private async void HandleRestore(RestorableEntity entity)
    {
        if (!BackupRestoreViewModel.ConfirmRestore(Owner, entity)) return;
        _isRefreshing = true;
        await Task.Run(() => BackupRestoreViewModel.Restore(entity));
        _isRefreshing = false;
        HandleRefresh();
    }

    private void HandleDelete(RestorableEntity entity)
    {
        if (BackupRestoreViewModel.Delete(Owner, entity)) HandleRefresh();
    }

    /// <summary>
    /// Creates a restore point, then reloads both lists.
    /// </summary>
    private void HandleCreateRestorePoint(object parameter)
    {
        BackupRestoreViewModel.CreateRestorePoint();
        HandleRefresh();
    }

    private bool CanCreateRestorePoint(object parameter) => IsSystemRestoreEnabled && !IsLoading && !_isRefreshing;
}
