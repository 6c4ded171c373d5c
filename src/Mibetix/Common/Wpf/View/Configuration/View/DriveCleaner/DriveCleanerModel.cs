/*
 * Backs a WPF settings window where the user picks a drive-cleaning scan type (Simple, Recommended
 * or Custom) and ticks individual cleaning items, in either task mode or normal mode, each of
 * which reads and writes its own configuration values. The constructor reads the stored scan type
 * and creation-date option, sets up three grouped and sorted collection views, and starts
 * LoadData. LoadData fetches the entities in the background and splits them by path style into
 * application, browser and system lists. Changing a scan-type flag re-derives every item's tick
 * from its stored level, while ticking an item by hand switches to Custom without that reset. On
 * close, the ids of items whose tick differs from their stored default are saved as the custom
 * selection, and the close is refused if no item would be ticked.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Data;
using App.Widgets;
using Mibetix.Common.Wpf.Core.Configuration;
using Mibetix.Common.Wpf.Core.Language;
using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.Entity;
using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.View.Included;

namespace Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner;

internal sealed class DriveCleanerModel : ClosableViewModel
{
    /// <summary>
    /// Chooses, here and on close, between the ...Task configuration values and the regular ones.
    /// </summary>
    private readonly bool _isTaskMode;

    private string _title;

    private bool _isLoading;

    private bool _skipFilesByCreationDate;

    private bool _scanTypeSimple;

    private bool _scanTypeRecommended;

    /// <summary>
    /// Set only inside SetScanTypeCustom. It lets a hand-ticked item switch to Custom without
    /// running OnScanTypeChange, so the user's ticks are kept instead of cleared.
    /// </summary>
    private bool _suppressScanTypeCustomNotification;

    private bool _scanTypeCustom;

    /// <summary>
    /// Default views of the observable collections. WPF shares a collection's default view, so the
    /// grouping and sorting set here apply to every control bound to the same collection.
    /// </summary>
    private readonly ICollectionView _applicationEntities;

    private readonly ICollectionView _browserEntities;

    private readonly ICollectionView _systemEntities;

    public DriveCleanerModel(BaseWindow windowOwner, bool isTaskMode) : base(windowOwner)
    {
        _isTaskMode = isTaskMode;

        var title = Core.Language.Scanner.ScanType;

        // The application name from resources is put before the title only when GetMode casts to 0
        // or in task mode. The property is static, so GetValue ignores its target argument.
        if ((int)CleanerSettings.GetMode() == 0 || _isTaskMode)
        {
            var propiedad = typeof(Core.Language.Application).GetProperty(ResourceNames.DriveCleaner.ToString(), BindingFlags.Static | BindingFlags.Public);

            title = propiedad?.GetValue(propiedad.Name)?.ToString() + " - " + title;
        }

        Title = title;

        windowOwner.Title = title;

        IsLoading = true;

        // The collections do not exist yet, so these assignments rely on OnScanTypeChange
        // returning before it reaches them. After the switch below, exactly one flag is true.
        ScanTypeSimple = false;

        ScanTypeRecommended = false;

        ScanTypeCustom = false;

        // A stored value that matches no known kind falls back to Recommended.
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

        SkipFilesByCreationDate = _isTaskMode ? Core.Configuration.DriveCleaner.SkipFilesByCreationDateTask : Core.Configuration.DriveCleaner.SkipFilesByCreationDate;

        ApplicationEntities =
        [
        ];
        _applicationEntities = CollectionViewSource.GetDefaultView(ApplicationEntities);

        _applicationEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DriveCleanerViewEntity.Section)));

        BrowserEntities =
        [
        ];
        _browserEntities = CollectionViewSource.GetDefaultView(BrowserEntities);
        _browserEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DriveCleanerViewEntity.Section)));

        SystemEntities =
        [
        ];
        _systemEntities = CollectionViewSource.GetDefaultView(SystemEntities);
        _systemEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(DriveCleanerViewEntity.Section)));

        // Items are sorted by Section and then by Element, so the Section groups also appear in
        // alphabetical order.
        OrderBy();

        CheckOrUncheckCommand = new RelayCommand<DriveCleanerViewEntity>(CheckOrUncheck);
        ShowIncludedCommand = new RelayCommand(execute: _ => ShowIncluded());

        LoadData();
    }

    public string Title
    {
        get => _title;
        set
        {
            if (_title != value)
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }
    }

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading != value)
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
    }

    public bool SkipFilesByCreationDate
    {
        get => _skipFilesByCreationDate;
        set
        {
            if (_skipFilesByCreationDate != value)
            {
                _skipFilesByCreationDate = value;
                OnPropertyChanged(nameof(SkipFilesByCreationDate));
            }
        }
    }

    public bool ScanTypeSimple
    {
        get => _scanTypeSimple;
        set
        {
            if (_scanTypeSimple != value)
            {
                _scanTypeSimple = value;
                OnPropertyChanged(nameof(ScanTypeSimple));
                // Every change, to true or to false, runs OnScanTypeChange, which reads all three
                // flags through GetScanType.
                OnScanTypeChange();
            }
        }
    }

    public bool ScanTypeRecommended
    {
        get => _scanTypeRecommended;
        set
        {
            if (_scanTypeRecommended != value)
            {
                _scanTypeRecommended = value;
                OnPropertyChanged(nameof(ScanTypeRecommended));
                OnScanTypeChange();
            }
        }
    }

    public bool ScanTypeCustom
    {
        get => _scanTypeCustom;
        set
        {
            if (_scanTypeCustom != value)
            {
                _scanTypeCustom = value;
                OnPropertyChanged(nameof(ScanTypeCustom));
                OnScanTypeChange();
            }
        }
    }

    public ObservableCollection<DriveCleanerViewEntity> ApplicationEntities { get; set; }

    public ObservableCollection<DriveCleanerViewEntity> BrowserEntities { get; set; }

    public ObservableCollection<DriveCleanerViewEntity> SystemEntities { get; set; }

    public RelayCommand<DriveCleanerViewEntity> CheckOrUncheckCommand { get; private set; }

    public RelayCommand ShowIncludedCommand { get; private set; }

    /// <summary>
    /// Fetches entities on a worker task and fills the lists in the callback passed to Invoke,
    /// because WPF views of an ObservableCollection reject changes made from other threads. The
    /// shutdownSource token only stops the task if it is cancelled before the task starts.
    /// </summary>
    private void LoadData()
    {
        IsLoading = true;

        Task.Run(action: () =>
        {
            var observableEntities = DriveCleanerQueries.GetEntities(_isTaskMode, false);

            Invoke(action: () =>
            {
                foreach (var entity in observableEntities)
                {
                    // Entities are routed by PathStyle, ignoring case. An entity that matches none
                    // of the three styles is never shown and so never enters the saved selection.
                    if (entity.DriveCleanerEntity.PathStyle.Equals(PathStyles.Applications, StringComparison.OrdinalIgnoreCase))
                    {
                        ApplicationEntities.Add(entity);
                    }
                    else if (entity.DriveCleanerEntity.PathStyle.Equals(PathStyles.Browsers, StringComparison.OrdinalIgnoreCase))
                    {
                        BrowserEntities.Add(entity);
                    }
                    else if (entity.DriveCleanerEntity.PathStyle.Equals(PathStyles.Windows, StringComparison.OrdinalIgnoreCase))
                    {
                        SystemEntities.Add(entity);
                    }
                }

                IsLoading = false;
            });
        }, shutdownSource.Token);
    }

    private void OrderBy()
    {
        _applicationEntities.SortDescriptions.Clear();
        _applicationEntities.SortDescriptions.Add(new SortDescription(nameof(DriveCleanerViewEntity.Section), ListSortDirection.Ascending));
        _applicationEntities.SortDescriptions.Add(new SortDescription(nameof(DriveCleanerViewEntity.Element), ListSortDirection.Ascending));

        _browserEntities.SortDescriptions.Clear();
        _browserEntities.SortDescriptions.Add(new SortDescription(nameof(DriveCleanerViewEntity.Section), ListSortDirection.Ascending));
        _browserEntities.SortDescriptions.Add(new SortDescription(nameof(DriveCleanerViewEntity.Element), ListSortDirection.Ascending));

        _systemEntities.SortDescriptions.Clear();
        _systemEntities.SortDescriptions.Add(new SortDescription(nameof(DriveCleanerViewEntity.Section), ListSortDirection.Ascending));
        _systemEntities.SortDescriptions.Add(new SortDescription(nameof(DriveCleanerViewEntity.Element), ListSortDirection.Ascending));
    }

    /// <summary>
    /// Custom outranks Recommended, which outranks Simple. With Recommended and Custom both true
    /// the result is Custom; with all three false it is Simple.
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

    /// <summary>
    /// Does nothing while Owner is not visible or while SetScanTypeCustom is running. Otherwise it
    /// re-derives every item's tick from the chosen kind.
    /// </summary>
    private void OnScanTypeChange()
    {
        if (!Owner.IsVisible || _suppressScanTypeCustomNotification)
        {
            return;
        }

        var scanType = GetScanType();

        UpdateCheckedEntities(ApplicationEntities, scanType);

        UpdateCheckedEntities(BrowserEntities, scanType);

        UpdateCheckedEntities(SystemEntities, scanType);

        // Only Custom leaves the creation-date option as the user set it; every other kind forces
        // it on.
        if (scanType != CleanerKind.Custom)
        {
            SkipFilesByCreationDate = true;
        }
    }

    /// <summary>
    /// For Custom every item is unticked. Otherwise an item keeps its stored default tick only if
    /// its own ScanType is not above the chosen kind. Example: with the chosen kind casting to 1,
    /// an item at 2 is unticked, and an item at 1 takes its stored IsChecked.
    /// </summary>
    private static void UpdateCheckedEntities(IEnumerable<DriveCleanerViewEntity> observableEntities, CleanerKind scanType)
    {
        foreach (var driveCleanerViewEntity in observableEntities)
        {
            if (scanType == CleanerKind.Custom || (int)driveCleanerViewEntity.DriveCleanerEntity.ScanType > (int)scanType)
            {
                driveCleanerViewEntity.IsChecked = false;
            }
            else
            {
                driveCleanerViewEntity.IsChecked = driveCleanerViewEntity.DriveCleanerEntity.IsChecked;
            }
        }
    }

    /// <summary>
    /// A null parameter is ignored. Ticking the included item opens its dialog instead of switching
    /// kinds. Ticking an item with a warning asks for confirmation; if the user declines, the item
    /// is unticked and the kind stays as it is. Every other case switches to Custom.
    /// </summary>
    private void CheckOrUncheck(DriveCleanerViewEntity? driveCleanerViewEntity)
    {
        if (driveCleanerViewEntity is null)
        {
            return;
        }

        if (driveCleanerViewEntity.IsIncluded && driveCleanerViewEntity.IsChecked)
        {
            ShowIncluded();
            return;
        }

        var switchToCustom = true;

        if (driveCleanerViewEntity.DriveCleanerEntity.HasWarning &&
            driveCleanerViewEntity.IsChecked && !ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Confirmation.PotentialDataLoss))
        {
            driveCleanerViewEntity.IsChecked = false;
            switchToCustom = false;
        }

        if (switchToCustom)
        {
            SetScanTypeCustom();
        }
    }

    /// <summary>
    /// Raising the flag around the assignment makes ScanTypeCustom's setter skip OnScanTypeChange.
    /// The current ticks therefore survive, instead of all being cleared as choosing Custom
    /// otherwise does.
    /// </summary>
    private void SetScanTypeCustom()
    {
        _suppressScanTypeCustomNotification = true;
        ScanTypeCustom = true;
        _suppressScanTypeCustomNotification = false;
    }

    /// <summary>
    /// A dialog result of true leaves everything as it is. A result of false or null unticks the
    /// first IsIncluded item, searching SystemEntities only, and switches to Custom; if no such
    /// item exists, nothing changes.
    /// </summary>
    private void ShowIncluded()
    {
        Invoke(action: () =>
        {
            var includedWindow = new IncludedWindow();
            includedWindow.Owner = Owner;

            var showDialog = includedWindow.ShowDialog();

            if (showDialog.HasValue && showDialog.Value)
            {
                return;
            }

            var includedViewEntity = SystemEntities.FirstOrDefault(predicate: entity => entity.IsIncluded);

            if (includedViewEntity is null)
            {
                return;
            }

            includedViewEntity.IsChecked = false;

            SetScanTypeCustom();
        });
    }

    public override void OnWindowClosing(object? sender, CancelEventArgs cancelEventArgs)
    {
        IsLoading = true;

        // Collects the ids whose on-screen tick differs from the stored default, so the saved
        // custom selection lists changes, not ticked items. Example: an item stored as ticked but
        // unticked on screen, and an item stored as unticked but ticked, both add their ids.
        List<int> customSelection = new();

        var predicateSystem = (DriveCleanerViewEntity x) => x.IsChecked != x.DriveCleanerEntity.IsChecked;

        var systemViewEntities = _systemEntities.Cast<DriveCleanerViewEntity>();

        customSelection.AddRange(systemViewEntities.Where(predicateSystem).Select(x => x.DriveCleanerEntity.Id));

        var predicateBrowser = (DriveCleanerViewEntity x) => x.IsChecked != x.DriveCleanerEntity.IsChecked;

        var browserViewEntities = _browserEntities.Cast<DriveCleanerViewEntity>();

        customSelection.AddRange(browserViewEntities.Where(predicateBrowser).Select(x => x.DriveCleanerEntity.Id));

        var predicateApplication = (DriveCleanerViewEntity x) => x.IsChecked != x.DriveCleanerEntity.IsChecked;

        var applicationViewEntities = _applicationEntities.Cast<DriveCleanerViewEntity>();

        customSelection.AddRange(applicationViewEntities.Where(predicateApplication).Select(x => x.DriveCleanerEntity.Id));

        // Each test is true exactly for an item that ends up ticked: stored as ticked and not
        // changed, or stored as unticked and changed. If no item in any list passes, closing is
        // cancelled, loading is cleared, a failure message is shown and nothing is saved.
        if (!systemViewEntities.Any(entity => (entity.DriveCleanerEntity.IsChecked && !customSelection.Contains(entity.DriveCleanerEntity.Id)) ||
                                              (!entity.DriveCleanerEntity.IsChecked && customSelection.Contains(entity.DriveCleanerEntity.Id))) &&
            !browserViewEntities.Any(entity => (entity.DriveCleanerEntity.IsChecked && !customSelection.Contains(entity.DriveCleanerEntity.Id)) ||
                                               (!entity.DriveCleanerEntity.IsChecked && customSelection.Contains(entity.DriveCleanerEntity.Id))) &&
            !applicationViewEntities.Any(entity => (entity.DriveCleanerEntity.IsChecked && !customSelection.Contains(entity.DriveCleanerEntity.Id)) ||
                                                   (!entity.DriveCleanerEntity.IsChecked && customSelection.Contains(entity.DriveCleanerEntity.Id))))
        {
            cancelEventArgs.Cancel = true;
            IsLoading = false;
            ScanUi.ConfirmDialog.Display(Owner, Core.Language.Scanner.SelectedElementFailure);
            return;
        }

        if (_isTaskMode)
        {
            Core.Configuration.DriveCleaner.ScanTypeTask = (int)GetScanType();

            // Distinct drops ids repeated across the lists, and the ids are joined with commas,
            // e.g. "12,40".
            Core.Configuration.DriveCleaner.ScanTypeTaskCustomSelection = string.Join(separator: ",", values: customSelection.Distinct());

            Core.Configuration.DriveCleaner.SkipFilesByCreationDateTask = SkipFilesByCreationDate;
        }
        else
        {
            // Only normal mode records that the user chose the scan type.
            Core.Configuration.DriveCleaner.IsScanTypeSelectedByUser = true;

            Core.Configuration.DriveCleaner.ScanType = (int)GetScanType();

            Core.Configuration.DriveCleaner.ScanTypeCustomSelection = string.Join(separator: ",", values: customSelection.Distinct());

            Core.Configuration.DriveCleaner.SkipFilesByCreationDate = SkipFilesByCreationDate;
        }

        Core.Configuration.Manager.Save(false);

        // Cancels shutdownSource, whose token was given to the load task in LoadData.
        shutdownSource.Cancel();
    }
}
