/*
 * Backs the maintenance scan-type window. The constructor reads the saved scan type for task or
 * manual runs and builds one row per engine category from ItemRegistry.Items. It shows those rows
 * through the collection's default view, grouped by Section and sorted by Element. Picking a scan
 * type re-ticks every row, while ticking a single row only switches the type to Custom. On
 * closing, the window refuses to close while no row is ticked; otherwise it stores the type and
 * the names of the categories whose tick differs from their default, saves the configuration, and
 * cancels shutdownSource.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Mibetix.Common.Wpf.View.Configuration.View.Maintenance.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.Maintenance;
using MaintenanceSettings = Mibetix.Common.Wpf.Core.Configuration.Maintenance;

/// <summary>
/// View model of the maintenance scan-type window, as the system repair's, over the categories of
/// ItemRegistry.Items. The custom selection keeps the names of the categories whose tick differs
/// from their default.
/// </summary>
internal sealed class MaintenanceModel : ClosableViewModel
{
    private readonly bool _isTaskMode;
    private CleanerKind _scanType;
    private readonly ICollectionView _applicationEntities;

    public MaintenanceModel(BaseWindow windowOwner, bool isTaskMode) : base(windowOwner)
    {
        _isTaskMode = isTaskMode;
        Title = windowOwner.Title = $"{Core.Language.Settings.Maintenance} - {Core.Language.Scanner.ScanType}";
        // The setting is stored as an int, so any number can come back; the next line catches
        // values with no matching member.
        _scanType = (CleanerKind)(isTaskMode ? MaintenanceSettings.ScanTypeTask : MaintenanceSettings.ScanType);
        // For example, a saved 99 names no CleanerKind and falls back to Recommended.
        if (!Enum.IsDefined(_scanType)) _scanType = CleanerKind.Recommended;

        ApplicationEntities = [];
        // DistinctBy keeps only the first item of each engine category, so two items sharing a
        // category give a single row.
        foreach (var item in ItemRegistry.Items.DistinctBy(item => item.EngineCategoryType))
        {
            ApplicationEntities.Add(new GroupSummary(item).ToMaintenanceViewEntity(isTaskMode));
        }

        // WPF bindings to ApplicationEntities use this default view, so the grouping and sorting
        // added here are what the window shows.
        _applicationEntities = CollectionViewSource.GetDefaultView(ApplicationEntities);
        _applicationEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(MaintenanceViewEntity.Section)));
        _applicationEntities.SortDescriptions.Add(new SortDescription(nameof(MaintenanceViewEntity.Element), ListSortDirection.Ascending));
        // The command ignores its row. Passing false keeps the tick the user just made and only
        // moves the scan type to Custom.
        CheckOrUncheckCommand = new RelayCommand<MaintenanceViewEntity>(_ => SetScanType(CleanerKind.Custom, false));
    }

    public string Title { get; }

    public ObservableCollection<MaintenanceViewEntity> ApplicationEntities { get; }

    public RelayCommand<MaintenanceViewEntity> CheckOrUncheckCommand { get; }

    /// <summary>
    /// A scan type chosen by the user ticks each category of that depth as its default says;
    /// Custom starts with none ticked.
    /// </summary>
    public CleanerKind ScanType
    {
        get => _scanType;
        set => SetScanType(value, true);
    }

    private void SetScanType(CleanerKind scanType, bool updateTicks)
    {
        // Returning early on an unchanged type means choosing the current type again leaves
        // hand-made ticks alone.
        if (_scanType == scanType) return;
        _scanType = scanType;
        OnPropertyChanged(nameof(ScanType));
        if (!updateTicks) return;
        foreach (var entity in ApplicationEntities)
        {
            // A row is ticked only outside Custom, when its own type is at or below the chosen one
            // in enum order and its default tick is on; Custom clears every row.
            entity.IsChecked = scanType != CleanerKind.Custom && entity.ApplicationEntity.Type <= scanType && entity.ApplicationEntity.IsChecked;
        }
    }

    public override void OnWindowClosing(object sender, CancelEventArgs cancelEventArgs)
    {
        // The query is lazy and runs only inside string.Join, after the empty-selection check
        // below.
        var toggled = ApplicationEntities.Where(entity => entity.IsChecked != entity.ApplicationEntity.IsChecked)
            .Select(entity => entity.ApplicationEntity.EngineCategoryType.ToString()).Distinct();

        // With no rows at all the check is skipped, so an empty list can still be saved and
        // closed.
        if (ApplicationEntities.Count > 0 && !ApplicationEntities.Any(entity => entity.IsChecked))
        {
            cancelEventArgs.Cancel = true;
            ScanUi.ConfirmDialog.Display(Owner, Core.Language.Scanner.SelectedElementFailure);
            return;
        }

        if (_isTaskMode)
        {
            MaintenanceSettings.ScanTypeTask = (int)ScanType;
            MaintenanceSettings.ScanTypeTaskCustomSelection = string.Join(",", toggled);
        }
        else
        {
            MaintenanceSettings.IsScanTypeSelectedByUser = true;
            MaintenanceSettings.ScanType = (int)ScanType;
            MaintenanceSettings.ScanTypeCustomSelection = string.Join(",", toggled);
        }

        Core.Configuration.Manager.Save(false);
        shutdownSource.Cancel();
    }
}
