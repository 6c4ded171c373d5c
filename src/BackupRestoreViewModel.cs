/*
 * Drives a two-tab window, one tab listing backups and one listing system restore points, with
 * each list grouped by its rows' GroupType. Each list is read on the thread pool by the static
 * helpers and refilled when the read returns, after which the Has flags are recomputed. LoadData
 * runs the two loads one after the other while IsLoading is set. The restore, delete and create
 * handlers each confirm or act and then reload both lists. Changing either Enabled flag reloads
 * its own list, and for backups the flag is first saved to the configuration.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Texts = Mibetix.Common.Wpf.Core.Language;

[SuppressMessage("ReSharper", "ArrangeConstructorOrDestructorBody")]
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeNotEvident")]
internal sealed partial class BackupRestoreViewModel : ClosableViewModel
{
    #region Attributes

    private bool isLoading;

    private bool isBackupEnabled;
    private bool hasBackupEntities;
    /// <summary>
    /// Set only while a restore runs. It is a plain field with no change notification, and
    /// CanCreateRestorePoint reads it to block creating a point during a restore.
    /// </summary>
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

    public BackupRestoreViewModel(BaseWindow window) : base(window)
    {
        IsLoading = true;
        // Because these go through the setters, a true value also starts that list's own load, in
        // addition to the LoadData call at the end. A false value equals the field's default and
        // starts nothing.
        IsBackupEnabled = Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled;
        IsSystemRestoreEnabled = SystemRestoreChecker.IsSystemRestoreEnabled();
        HasBackupEntities = false;
        HasSystemRestoreEntities = false;

        BackupEntities = new ObservableCollection<RestorableEntity>();
        // A binding to the collection shows its default view, so the GroupType grouping set on
        // that view is what the window displays. The restore points list is set up the same way.
        backupView = CollectionViewSource.GetDefaultView(BackupEntities);
        backupView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(RestorableEntity.GroupType)));

        SystemRestoreEntities = new ObservableCollection<RestorableEntity>();
        systemRestoreView = CollectionViewSource.GetDefaultView(SystemRestoreEntities);
        systemRestoreView.GroupDescriptions.Add(new PropertyGroupDescription(nameof(RestorableEntity.GroupType)));

        // A null tab selects the backups tab, so the window opens on it.
        OnTabSelected(null);
        // Both lists are still empty here, so both Has flags stay false until the loads fill them.
        RefreshData();

        TabSelectedCommand = new RelayCommand<string>(OnTabSelected, null);
        RestoreCommand = new RelayCommand<RestorableEntity>(OnRestore, null);
        DeleteCommand = new RelayCommand<RestorableEntity>(OnDelete, null);
        CreateRestorePointCommand = new RelayCommand(OnCreateRestorePoint, CanCreateRestorePoint);
        // LoadData is async void: the constructor returns as soon as the first await starts, with
        // IsLoading still true.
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
                // The returned task is not awaited. A change both saves the new flag and refills
                // the backups list, which comes back empty when the flag is off.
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
                // Not awaited: turning the flag off empties the restore points list, and turning
                // it on reads them again.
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
    public RelayCommand CreateRestorePointCommand { get; }

    #endregion

    /// <summary>
    /// "SystemRestore" shows the restore points; anything else, none included, the backups.
    /// </summary>
    private void OnTabSelected(string tab)
    {
        IsSystemRestoreSelected = IsSystemRestoreTab(tab);
        IsBackupSelected = !IsSystemRestoreSelected;
    }

    private void RefreshData()
    {
        // For a missing list the null-conditional yields null, and null > 0 is false, so a missing
        // or empty list both give false. For example, 3 rows give true.
        HasBackupEntities = BackupEntities?.Count > 0;
        HasSystemRestoreEntities = SystemRestoreEntities?.Count > 0;
    }

    private async Task LoadBackupDataAsync()
    {
        // The read runs on the thread pool, and the await resumes on the calling context, so Fill
        // changes the bound collection from there.
        var backups = await ReadBackupsAsync(IsBackupEnabled);
        Fill(BackupEntities, backups);
        RefreshData();
    }

    private async Task LoadSystemRestoreDataAsync()
    {
        var points = await ReadRestorePointsAsync(IsSystemRestoreEnabled);
        Fill(SystemRestoreEntities, points);
        RefreshData();
    }

    private async void LoadData()
    {
        // Backups load first and restore points second. IsLoading is cleared only after both
        // finish, and CanCreateRestorePoint stays false until then.
        IsLoading = true;
        await LoadBackupDataAsync();
        await LoadSystemRestoreDataAsync();
        IsLoading = false;
    }

    private async void OnRestore(RestorableEntity entity)
    {
        if (!ConfirmRestore(Owner, entity)) return;
        // The flag is set only after the confirmation, so a declined dialog leaves it false.
        isRestoring = true;
        await Task.Run(() => Restore(entity));
        isRestoring = false;
        // Both lists reload afterwards because a restore can change either of them.
        LoadData();
    }

    private void OnDelete(RestorableEntity entity)
    {
        // Only a confirmed deletion, reported by true, triggers the reload.
        if (Delete(Owner, entity)) LoadData();
    }

    private void OnCreateRestorePoint(object parameter)
    {
        // Runs on the calling thread, not the pool, and both lists reload after it.
        CreateRestorePoint();
        LoadData();
    }

    private bool CanCreateRestorePoint(object parameter) => IsSystemRestoreEnabled && !IsLoading && !isRestoring;

    // The work behind the handlers, shared with the twin view models (RestorePointViewModel,
    // BackupViewModel).

    /// <summary>
    /// The tab of the restore points, as the window's tab buttons name it.
    /// </summary>
    internal static bool IsSystemRestoreTab(string tab) => tab == "SystemRestore";

    /// <summary>
    /// Saves whether backups are kept, then reads them as rows, none while they are off.
    /// </summary>
    internal static async Task<List<RestorableEntity>> ReadBackupsAsync(bool isBackupEnabled)
    {
        // The flag is saved before the read, even when it is false, so turning backups off is
        // persisted although nothing is read.
        Mibetix.Common.Wpf.Core.Configuration.General.IsBackupEnabled = isBackupEnabled;
        Mibetix.Common.Wpf.Core.Configuration.Manager.Save();
        return await Task.Run(() =>
        {
            // With backups off the result is empty, and Fill then clears the shown rows.
            if (!isBackupEnabled) return [];
            // The store is disposed when the lambda returns, after every stored item has been
            // mapped through FromBackup into the list.
            using var store = OpenStore();
            return store.GetAll().Select(RestorableEntity.FromBackup).ToList();
        });
    }

    /// <summary>
    /// Reads the restore points while system restore is on.
    /// </summary>
    internal static Task<List<RestorableEntity>> ReadRestorePointsAsync(bool isSystemRestoreEnabled) =>
        Task.Run(() => isSystemRestoreEnabled ? SystemRestoreChecker.GetRestorePoints() : []);

    /// <summary>
    /// Puts the rows in the shown list in place of the old ones.
    /// </summary>
    internal static void Fill(ObservableCollection<RestorableEntity> entities, List<RestorableEntity> rows)
    {
        // Clearing and re-adding raises one change per row, and the grouped view follows each
        // change. Rows keep the order of the list passed in.
        entities.Clear();
        foreach (var row in rows) entities.Add(row);
    }

    /// <summary>
    /// Asks the user before a restore; false without a row.
    /// </summary>
    internal static bool ConfirmRestore(BaseWindow owner, RestorableEntity entity) =>
        entity is not null && ScanUi.ConfirmDialog.ShowAndConfirm(owner, Texts.Confirmation.SystemRestore);

    /// <summary>
    /// Restores a backup, or hands a restore point to Windows.
    /// </summary>
    internal static void Restore(RestorableEntity entity)
    {
        // IsSystemRestore picks the target: a restore point goes by its Id to
        // SystemRestoreChecker, and anything else goes by the same Id to the backup store.
        if (entity.IsSystemRestore)
        {
            SystemRestoreChecker.Restore(entity.Id);
            return;
        }

        // The store is disposed at the end of the method, after the restore call returns.
        using var store = OpenStore();
        store.Restore(entity.Id);
    }

    /// <summary>
    /// Deletes a backup once the user agrees; false when nothing was deleted.
    /// </summary>
    internal static bool Delete(BaseWindow owner, RestorableEntity entity)
    {
        // Without a row no dialog is shown. A declined dialog also returns false, and in both
        // cases no store is opened.
        if (entity is null || !ScanUi.ConfirmDialog.ShowAndConfirm(owner, Texts.Confirmation.DeleteElementLoss)) return false;
        using (var store = OpenStore())
        {
            // The using block disposes the store before true is returned.
            store.Delete(entity.Id);
        }

        return true;
    }

    /// <summary>
    /// Makes a restore point named after the current tool.
    /// </summary>
    internal static void CreateRestorePoint() =>
        SystemRestoreChecker.CreateRestorePoint(typeof(Texts.Application).GetProperty(CleanerSettings.GetCleanerType().ToString())?.GetValue(null) as string ?? string.Empty);

    /// <summary>
    /// Each call opens a new store for the current cleaner type, and every caller here disposes it
    /// with using.
    /// </summary>
    private static ReportBuilder OpenStore() => new(CleanerSettings.GetCleanerType(), false);
}
