/*
 * Backs the disk cleaner scan-type window. It reads the stored scan type and skip flag from either
 * the task or the standard configuration, then loads cleaner entities on a worker into
 * application, browser and system lists, each grouped by section and sorted by section then
 * element. Picking Simple or Recommended resets each entity's tick from its defaults, while
 * ticking an entity by hand switches to Custom without that reset. On closing, the ids whose tick
 * differs from the default are saved as the custom selection, and the close is refused when no
 * entity is ticked.
 */
using System.Windows;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core;
using Mibetix.Common.Wpf.Core.Language;
using Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner.View.Included;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using Mibetix.Common.Wpf.Core.Configuration;

namespace Mibetix.Common.Wpf.View.Configuration.View.DiskCleaner;

/// <summary>
/// Represents the model for scanner view.
/// </summary>
internal sealed partial class DiskCleanerModel : CancellableWindowBase
{
    /// <summary>
    /// Indicates whether current module working on task mode.
    /// </summary>
    private readonly bool _isTaskMode;

    private string _title;
    private bool _isLoading;
    private bool _skipFilesByCreationDate;
    private bool _scanTypeSimple;
    private bool _scanTypeRecommended;
    /// <summary>
    /// Set only while SetScanTypeCustom runs, so that switching to Custom after a hand tick skips
    /// the reset in OnScanTypeChange.
    /// </summary>
    private bool _suppressScanTypeCustomNotification;
    private bool _scanTypeCustom;

    /// <summary>
    /// Gets the application entities.
    /// </summary>
    private readonly ICollectionView _applicationEntities;

    /// <summary>
    /// Gets the browser entities.
    /// </summary>
    private readonly ICollectionView _browserEntities;

    /// <summary>
    /// Gets the system entities.
    /// </summary>
    private readonly ICollectionView _systemEntities;

    /// <summary>
    /// Provides a new instance for the <see cref="DiskCleanerModel" />.
    /// </summary>
    public DiskCleanerModel(BaseWindow windowOwner, bool isTaskMode) : base(windowOwner)
    {
        // Set the working mode (task or standard)
        _isTaskMode = isTaskMode;

        // Prepare the main window title name
        var title = Core.Language.Scanner.ScanType;
        // The application-name prefix is added when the stored mode, as an int, is zero, or in
        // task mode; otherwise the title is the scan-type text alone.
        if ((int)CleanerSettings.GetMode() == 0 || _isTaskMode)
        {
            // The text is looked up by reflection on the static property named after
            // ResourceNames.DriveCleaner; a missing property leaves resource null, so the prefix
            // becomes empty and the title starts with " - ".
            var resource =
                typeof(Core.Language.Application).GetProperty(ResourceNames.DriveCleaner.ToString(), BindingFlags.Public | BindingFlags.Static);

            // GetValue ignores its object argument for a static property, so passing the name does
            // not change the value read.
            title =
                $"{resource?.GetValue(resource.Name) ?? string.Empty} - {title}";
        }

        Title         = title;
        windowOwner.Title = title;

        // Stays true until the LoadData callback has filled the lists.
        IsLoading = true;

        // Seleccionar el valor por defecto a partir del valor almacenado en la
        // configuración
        ScanTypeSimple      = false;
        // All three flags are cleared before one is set, so exactly one scan type is selected. The
        // Owner is not visible yet, so OnScanTypeChange returns early and the entity lists are left
        // alone.
        ScanTypeRecommended = false;
        ScanTypeCustom      = false;
        // The stored int is cast to CleanerKind; any value that matches none of the three cases
        // falls to default and selects Recommended.
        switch ((CleanerKind)(_isTaskMode ? Core.Configuration.DriveCleaner.ScanTypeTask : Core.Configuration.DriveCleaner.ScanType))
        {
            case CleanerKind.Simple:
                ScanTypeSimple = true;
                break;
            case CleanerKind.Recommended:
                ScanTypeRecommended = true;
                break;
            case CleanerKind.Custom:
                ScanTypeCustom = true;
                break;
            default:
                ScanTypeRecommended = true;
                break;
        }

        // Read after the scan type so the stored value stands; OnScanTypeChange would force it
        // true for non-custom types, but it exits early while the owner is hidden.
        SkipFilesByCreationDate = _isTaskMode ? Core.Configuration.DriveCleaner.SkipFilesByCreationDateTask : Core.Configuration.DriveCleaner.SkipFilesByCreationDate;

        ApplicationEntities = [];
        // GetDefaultView returns the view WPF uses when a control binds to this same collection,
        // so the grouping and sorting set here show in the UI; items must be added to this
        // instance, not to a replacement collection.
        _applicationEntities  = CollectionViewSource.GetDefaultView(ApplicationEntities);
        _applicationEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DiskCleanerViewEntity.Section)));

        BrowserEntities = [];
        _browserEntities  = CollectionViewSource.GetDefaultView(BrowserEntities);
        _browserEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DiskCleanerViewEntity.Section)));

        SystemEntities = [];
        _systemEntities  = CollectionViewSource.GetDefaultView(SystemEntities);
        _systemEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DiskCleanerViewEntity.Section)));

        // Called only after all three views exist, since it sorts each one.
        OrderBy();

        // Commands
        CheckOrUncheckCommand = new RelayCommand<DiskCleanerViewEntity>(CheckOrUncheck, null);
        ShowIncludedCommand   = new RelayCommand(_ => ShowIncluded(), null);

        // Data loading
        LoadData();
    }

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    public string Title
    {
        get => _title;
        set
        {
            if (_title == value)
            {
                return;
            }

            _title = value;
            NotifyPropertyChanged(nameof(Title));
        }
    }

    /// <summary>
    /// Gets or sets whether is loading or not.
    /// </summary>
    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading == value)
            {
                return;
            }

            _isLoading = value;
            NotifyPropertyChanged(nameof(IsLoading));
        }
    }

    /// <summary>
    /// Gets or sets whether skip files by creation date.
    /// </summary>
    public bool SkipFilesByCreationDate
    {
        get => _skipFilesByCreationDate;
        set
        {
            if (_skipFilesByCreationDate == value)
            {
                return;
            }

            _skipFilesByCreationDate = value;
            NotifyPropertyChanged(nameof(SkipFilesByCreationDate));
        }
    }

    /// <summary>
    /// Gets or sets whether the scan type is simple.
    /// </summary>
    public bool ScanTypeSimple
    {
        get => _scanTypeSimple;
        set
        {
            if (_scanTypeSimple == value)
            {
                return;
            }

            _scanTypeSimple = value;
            NotifyPropertyChanged(nameof(ScanTypeSimple));

            // Called on every flip, including a flip to false; when one user choice changes two
            // flags, the method runs twice and GetScanType reads the flags as they stand each
            // time.
            OnScanTypeChange();
        }
    }

    /// <summary>
    /// Gets or sets whether the scan type is recommended.
    /// </summary>
    public bool ScanTypeRecommended
    {
        get => _scanTypeRecommended;
        set
        {
            if (_scanTypeRecommended == value)
            {
                return;
            }

            _scanTypeRecommended = value;
            NotifyPropertyChanged(nameof(ScanTypeRecommended));

            OnScanTypeChange();
        }
    }

    /// <summary>
    /// Gets or sets whether the scan type is custom.
    /// </summary>
    public bool ScanTypeCustom
    {
        get => _scanTypeCustom;
        set
        {
            if (_scanTypeCustom == value)
            {
                return;
            }

            _scanTypeCustom = value;
            NotifyPropertyChanged(nameof(ScanTypeCustom));
            
            OnScanTypeChange();
        }
    }

    /// <summary>
    /// Gets or sets the observable collection of application viewer entities.
    /// </summary>
    public ObservableCollection<DiskCleanerViewEntity> ApplicationEntities
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the observable collection of browser viewer entities.
    /// </summary>
    public ObservableCollection<DiskCleanerViewEntity> BrowserEntities
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the observable collection of system viewer entities.
    /// </summary>
    public ObservableCollection<DiskCleanerViewEntity> SystemEntities
    {
        get;
        set;
    }

    public RelayCommand ShowIncludedCommand { get; private set; }

    /// <summary>
    /// Gets the check or uncheck command.
    /// </summary>
    public RelayCommand<DiskCleanerViewEntity> CheckOrUncheckCommand
    {
        get;
        private set;
    }

    /// <summary>
    /// The list is built on the thread pool, then the three collections are filled inside Invoke.
    /// An entity whose PathStyle, compared case-insensitively, matches none of Applications,
    /// Browsers or Windows is not shown. The token only keeps the work from starting if it was
    /// cancelled before the task began.
    /// </summary>
    private void LoadData()
    {
        IsLoading = true;

        Task.Run(
            () => {
                var diskCleanerViewEntities =
                    DiskCleanerEntityLoader.ListDiskCleanerViewEntities(_isTaskMode, false);

                Invoke(
                    () => {
                        foreach (var diskCleanerViewEntity in diskCleanerViewEntities)
                        {
                            if (diskCleanerViewEntity.DiskCleanerEntity.PathStyle.Equals(
                                    PathStyles.Applications,
                                    StringComparison.OrdinalIgnoreCase))
                            {
                                ApplicationEntities.Add(diskCleanerViewEntity);
                            }
                            else if (diskCleanerViewEntity.DiskCleanerEntity.PathStyle.Equals(
                                         PathStyles.Browsers,
                                         StringComparison.OrdinalIgnoreCase))
                            {
                                BrowserEntities.Add(diskCleanerViewEntity);
                            }
                            else if (diskCleanerViewEntity.DiskCleanerEntity.PathStyle.Equals(
                                         PathStyles.Windows,
                                         StringComparison.OrdinalIgnoreCase))
                            {
                                SystemEntities.Add(diskCleanerViewEntity);
                            }
                        }

                        // Cleared only after the whole batch has been added.
                        IsLoading = false;
                    });
            },
            CancellationSource.Token);
    }

    /// <summary>
    /// Clearing first lets the method run again without stacking duplicate sort keys.
    /// </summary>
    private void OrderBy()
    {
        _applicationEntities.SortDescriptions.Clear();
        _applicationEntities.SortDescriptions.Add(new SortDescription(nameof(DiskCleanerViewEntity.Section),   ListSortDirection.Ascending));
        _applicationEntities.SortDescriptions.Add(new SortDescription(nameof(DiskCleanerViewEntity.Element), ListSortDirection.Ascending));

        _browserEntities.SortDescriptions.Clear();
        _browserEntities.SortDescriptions.Add(new SortDescription(nameof(DiskCleanerViewEntity.Section),   ListSortDirection.Ascending));
        _browserEntities.SortDescriptions.Add(new SortDescription(nameof(DiskCleanerViewEntity.Element), ListSortDirection.Ascending));

        _systemEntities.SortDescriptions.Clear();
        _systemEntities.SortDescriptions.Add(new SortDescription(nameof(DiskCleanerViewEntity.Section),   ListSortDirection.Ascending));
        _systemEntities.SortDescriptions.Add(new SortDescription(nameof(DiskCleanerViewEntity.Element), ListSortDirection.Ascending));
    }

    /// <summary>
    /// Custom wins over Recommended, which wins over Simple; with no flag set the result is Simple.
    /// </summary>
    private CleanerKind GetScanType()
    {
        var scanType = CleanerKind.Simple;

        if (ScanTypeRecommended)
        {
            scanType = CleanerKind.Recommended;
        }

        if (ScanTypeCustom)
        {
            scanType = CleanerKind.Custom;
        }

        return scanType;
    }

    private void OnScanTypeChange()
    {
        // While the owner is hidden, as during construction, or while SetScanTypeCustom runs, the
        // user's ticks are left unchanged.
        if (!Owner.IsVisible || _suppressScanTypeCustomNotification)
        {
            return;
        }

        var scanType = GetScanType();
        UpdateCheckedEntities(ApplicationEntities, scanType);
        UpdateCheckedEntities(BrowserEntities, scanType);
        UpdateCheckedEntities(SystemEntities, scanType);

        // Choosing Simple or Recommended also turns the skip-by-creation-date option back on;
        // Custom keeps the user's choice.
        if (scanType != CleanerKind.Custom)
        {
            SkipFilesByCreationDate = true;
        }
    }

    private static void UpdateCheckedEntities(IEnumerable<DiskCleanerViewEntity> observableEntities, CleanerKind scanType)
    {
        foreach (var item in observableEntities.Cast<DiskCleanerViewEntity>())
        {
            // Compares int values. For example, with a chosen kind of value 2, entities whose scan
            // type is 1 or 2 take their stored default IsChecked, and an entity of 3 is cleared.
            // Choosing Custom by this path clears every entity.
            if (scanType != CleanerKind.Custom && (int)item.DiskCleanerEntity.ScanType <= (int)scanType)
            {
                item.IsChecked = item.DiskCleanerEntity.IsChecked;
            }
            else
            {
                item.IsChecked = false;
            }
        }
    }

    /// <summary>
    /// Runs from the entity's check command and treats IsChecked as the state the user just chose;
    /// a null argument does nothing.
    /// </summary>
    private void CheckOrUncheck(DiskCleanerViewEntity? diskCleanerViewEntity)
    {
        if (diskCleanerViewEntity == null)
        {
            return;
        }

        // Ticking the included entity opens the included dialog instead, and that dialog decides
        // both the switch to Custom and whether the tick stays.
        if (diskCleanerViewEntity.IsIncluded && diskCleanerViewEntity.IsChecked)
        {
            ShowIncluded();
            return;
        }

        var set = true;

        // Ticking an entity that carries a warning asks for confirmation; declining reverts the
        // tick and keeps the current scan type. Unticking never asks.
        if (diskCleanerViewEntity.DiskCleanerEntity.HasWarning && diskCleanerViewEntity.IsChecked &&
            !ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Confirmation.PotentialDataLoss))
        {
            diskCleanerViewEntity.IsChecked = false;
            set             = false;
        }

        if (set)
        {
            // Any other accepted change, tick or untick, makes the selection Custom.
            SetScanTypeCustom();
        }
    }

    /// <summary>
    /// Raising the suppress flag around the setter keeps OnScanTypeChange from clearing the
    /// hand-made ticks. The other two flags are not touched here, and GetScanType still yields
    /// Custom because it checks Custom last.
    /// </summary>
    private void SetScanTypeCustom()
    {
        _suppressScanTypeCustomNotification = true;
        ScanTypeCustom                      = true;
        _suppressScanTypeCustomNotification = false;
    }

    private void ShowIncluded()
    {
        Invoke(
            () => {
                var included = new IncludedWindow
                {
                    Owner = this.Owner
                };

                // Accepting the dialog switches to Custom; any other result unticks the first
                // included entity, which is looked up only among the system entities.
                if (included.ShowDialog() == true)
                {
                    SetScanTypeCustom();
                    return;
                }

                var entity = SystemEntities.Cast<DiskCleanerViewEntity>().Where(entity => entity.IsIncluded)
                    .FirstOrDefault();

                if (entity == null)
                {
                    return;
                }

                entity.IsChecked = false;
            });
    }

    /// <summary>
    /// Ids whose current tick differs from their stored default form the custom selection. For
    /// example, entity 7 (default on, now off) and entity 9 (default off, now on) give [7, 9],
    /// saved as "7,9".
    /// </summary>
    public override void OnWindowClosing(object sender, CancelEventArgs cancelEventArgs)
    {
        IsLoading = true;

        List<int> customSelection =
        [
            .._systemEntities.Cast<DiskCleanerViewEntity>().Where(x => x.IsChecked != x.DiskCleanerEntity.IsChecked)
                .Select(x => x.DiskCleanerEntity.Id),
            .._browserEntities.Cast<DiskCleanerViewEntity>().Where(x => x.IsChecked != x.DiskCleanerEntity.IsChecked)
                .Select(x => x.DiskCleanerEntity.Id),
            .._applicationEntities.Cast<DiskCleanerViewEntity>().Where(x => x.IsChecked != x.DiskCleanerEntity.IsChecked)
                .Select(x => x.DiskCleanerEntity.Id),
        ];

        // Each Any test is true for an entity that is ticked now: default on and not in the
        // selection, or default off and in it. So the close is cancelled with a message only when
        // no entity in any list is ticked; in the example, entity 9 lets the close go on.
        if (!_systemEntities.Cast<DiskCleanerViewEntity>().Any(
                entity => entity.DiskCleanerEntity.IsChecked && !customSelection.Contains(entity.DiskCleanerEntity.Id) ||
                          !entity.DiskCleanerEntity.IsChecked && customSelection.Contains(entity.DiskCleanerEntity.Id)) &&
            !_browserEntities.Cast<DiskCleanerViewEntity>().Any(
                entity => entity.DiskCleanerEntity.IsChecked && !customSelection.Contains(entity.DiskCleanerEntity.Id) ||
                          !entity.DiskCleanerEntity.IsChecked && customSelection.Contains(entity.DiskCleanerEntity.Id)) &&
            !_applicationEntities.Cast<DiskCleanerViewEntity>().Any(
                entity => entity.DiskCleanerEntity.IsChecked && !customSelection.Contains(entity.DiskCleanerEntity.Id) ||
                          !entity.DiskCleanerEntity.IsChecked && customSelection.Contains(entity.DiskCleanerEntity.Id)))
        {
            cancelEventArgs.Cancel = true;
            IsLoading              = false;
            ScanUi.ConfirmDialog.Display(Owner, Core.Language.Scanner.SelectedElementFailure);
            return;
        }

        // Task mode and standard mode keep separate keys; only standard mode records that the user
        // chose the scan type.
        if (_isTaskMode)
        {
            Core.Configuration.DriveCleaner.ScanTypeTask                 = (int)GetScanType();
            // Distinct drops repeated ids, such as one id present in more than one list.
            Core.Configuration.DriveCleaner.ScanTypeTaskCustomSelection  = string.Join(
                ",",
                customSelection.Distinct());
            Core.Configuration.DriveCleaner.SkipFilesByCreationDateTask = SkipFilesByCreationDate;
        }
        else
        {
            Core.Configuration.DriveCleaner.IsScanTypeSelectedByUser = true;
            Core.Configuration.DriveCleaner.ScanType                 = (int)GetScanType();
            Core.Configuration.DriveCleaner.ScanTypeCustomSelection  = string.Join(
                ",",
                customSelection.Distinct());
            Core.Configuration.DriveCleaner.SkipFilesByCreationDate = SkipFilesByCreationDate;
        }

        Core.Configuration.Manager.Save(false);

        // Cancelling last stops a LoadData task that has not started yet.
        CancellationSource.Cancel();
    }
}
