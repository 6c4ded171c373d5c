using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using App.Widgets;
using Mibetix.Common.Wpf.Core;
using Mibetix.Common.Wpf.Core.Configuration;
using Mibetix.Common.Wpf.Core.Extensions;
using Mibetix.Common.Wpf.Core.Language;
using Mibetix.Common.Wpf.View.Configuration.View.SystemRepair.Entity;

namespace Mibetix.Common.Wpf.View.Configuration.View.SystemRepair;
using Language = Mibetix.Common.Wpf.Core.Language.Application;
using Scanner = Mibetix.Common.Wpf.Core.Language.Scanner;
using SystemRepairSettings = Mibetix.Common.Wpf.Core.Configuration.SystemRepair;

internal sealed class SystemRepairModel : ClosableViewModel
{
    private readonly bool _isTaskMode;
    private string? _title;
    private bool _isLoading;
    private bool _scanTypeSimple;
    private bool _scanTypeRecommended;
    private bool _scanTypeCustom;
    private bool _suppressScanTypeCustomNotification;

    public string? Title
    {
        get => _title;
        set
        {
            if (_title == value) return;
            _title = value;
            OnPropertyChanged();
        }
    }

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            if (_isLoading == value) return;
            _isLoading = value;
            OnPropertyChanged();
        }
    }

    public bool ScanTypeSimple
    {
        get => _scanTypeSimple;
        set
        {
            if (_scanTypeSimple == value) return;
            _scanTypeSimple = value;
            OnPropertyChanged();
            OnScanTypeChange();
        }
    }

    public bool ScanTypeRecommended
    {
        get => _scanTypeRecommended;
        set
        {
            if (_scanTypeRecommended == value) return;
            _scanTypeRecommended = value;
            OnPropertyChanged();
            OnScanTypeChange();
        }
    }

    public bool ScanTypeCustom
    {
        get => _scanTypeCustom;
        set
        {
            if (_scanTypeCustom == value) return;
            _scanTypeCustom = value;
            OnPropertyChanged(nameof(ScanTypeCustom));
            OnScanTypeChange();
        }
    }

    public ObservableCollection<SystemRepairViewEntity> ApplicationEntities { get; set; }

    public RelayCommand<SystemRepairViewEntity> CheckOrUncheckCommand { get; private set; }

    private readonly ICollectionView _applicationEntities;

    public SystemRepairModel(BaseWindow windowOwner, bool isTaskMode) : base(windowOwner)
    {
        _isTaskMode = isTaskMode;
        var title = Scanner.ScanType;
        // Outside an elevated interactive run, the title is prefixed with the System Repair
        // resource text.
        if (!CleanerSettings.IsElevated() || _isTaskMode)
        {
            var property = typeof(Language).GetProperty(ResourceNames.SystemRepair.ToString(), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            title = $"{property?.GetValue(property.Name)} - {title}";
        }

        Title = title;
        windowOwner.Title = title;
        IsLoading = true;
        ScanTypeSimple = false;
        ScanTypeRecommended = false;
        ScanTypeCustom = false;
        switch ((CleanerKind)(isTaskMode ? SystemRepairSettings.ScanTypeTask : SystemRepairSettings.ScanType))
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
                // Unknown stored values fall back to Recommended.
                ScanTypeRecommended = true;
                break;
        }
        ApplicationEntities = [];
        _applicationEntities = CollectionViewSource.GetDefaultView(ApplicationEntities);
        // Items are grouped by category, then sorted by group and display name.
        _applicationEntities.GroupDescriptions.Add(new PropertyGroupDescription(nameof(SystemRepairViewEntity.Section)));
        OrderBy();
        CheckOrUncheckCommand = new RelayCommand<SystemRepairViewEntity>(CheckOrUncheck, null);
        LoadData();
    }

    private void LoadData()
    {
        IsLoading = true;
        Task.Run(() =>
        {
            var engineCategoryEntities = LinqCaches.GetEntities();
            // Items are added on the UI thread because the collection backs a bound view.
            Invoke((Action)(() =>
            {
                foreach (var entity in engineCategoryEntities)
                {
                    ApplicationEntities.Add(entity.ToSystemRepairViewEntity(_isTaskMode));
                }

                IsLoading = false;
            }));
        }, shutdownSource.Token);
    }

    private void OrderBy()
    {
        _applicationEntities.SortDescriptions.Clear();
        _applicationEntities.SortDescriptions.Add(new SortDescription(nameof(SystemRepairViewEntity.Section), ListSortDirection.Ascending));
        _applicationEntities.SortDescriptions.Add(new SortDescription(nameof(SystemRepairViewEntity.Element), ListSortDirection.Ascending));
    }

    private CleanerKind GetScanType()
    {
        // If several flags are set, Custom wins over Recommended, which wins over Simple.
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
        // The setters also fire during construction, before the window is shown. The checks are
        // rebuilt only on a user change.
        if (!Owner.IsVisible || _suppressScanTypeCustomNotification)
        {
            return;
        }

        var scanType = GetScanType();
        UpdateCheckedEntities(ApplicationEntities, scanType);
    }

    private static void UpdateCheckedEntities(IEnumerable<SystemRepairViewEntity> observableEntities, CleanerKind scanType)
    {
        foreach (var systemRepairViewEntity in observableEntities.Cast<SystemRepairViewEntity>())
        {
            // Simple and Recommended check an item only if its type ranks at or below the chosen
            // kind and its stored default is checked. Custom starts with every item unchecked.
            if (scanType is not CleanerKind.Custom && systemRepairViewEntity.ApplicationEntity.Type <= scanType)
            {
                systemRepairViewEntity.IsChecked = systemRepairViewEntity.ApplicationEntity.IsChecked;
            }
            else
            {
                systemRepairViewEntity.IsChecked = false;
            }
        }
    }

    private void CheckOrUncheck(SystemRepairViewEntity? systemRepairViewEntity)
    {
        if (systemRepairViewEntity is null) return;
        // Switching to Custom here must not run UpdateCheckedEntities, because Custom unchecks
        // every item and would undo the click.
        _suppressScanTypeCustomNotification = true;
        ScanTypeCustom = true;
        _suppressScanTypeCustomNotification = false;
    }

    public override void OnWindowClosing(object? sender, CancelEventArgs cancelEventArgs)
    {
        IsLoading = true;
        List<int> customSelection = [];
        var systemRepairViewEntities = _applicationEntities.Cast<SystemRepairViewEntity>();
        // Keeps the ids whose state differs from the stored default, so the saved selection is a
        // diff. Example: defaults on, off, on and view off, on, on give the ids of the first two.
        customSelection.AddRange(systemRepairViewEntities.Where(entity => entity.IsChecked != entity.ApplicationEntity.IsChecked).Select(entity => entity.ApplicationEntity.Id));

        // Passes only if some item is checked now: either checked by default and unchanged, or
        // unchecked by default and toggled. With none checked, closing is cancelled and the window
        // stays open; an empty list does not hold it.
        if (systemRepairViewEntities.Any() && !systemRepairViewEntities.Any(entity => entity.ApplicationEntity.IsChecked && !customSelection.Contains(entity.ApplicationEntity.Id) || !entity.ApplicationEntity.IsChecked && customSelection.Contains(entity.ApplicationEntity.Id)))
        {
            cancelEventArgs.Cancel = true;
            IsLoading = false;
            ScanUi.ConfirmDialog.Display(Owner, Scanner.SelectedElementFailure);
            return;
        }

        if (_isTaskMode)
        {
            // Task runs keep their own settings keys. Only interactive runs mark the choice as
            // made by the user.
            SystemRepairSettings.ScanTypeTask = (int)GetScanType();
            SystemRepairSettings.ScanTypeTaskCustomSelection = string.Join(",", customSelection.Distinct());
        }
        else
        {
            SystemRepairSettings.IsScanTypeSelectedByUser = true;
            SystemRepairSettings.ScanType = (int)GetScanType();
            SystemRepairSettings.ScanTypeCustomSelection = string.Join(",", customSelection.Distinct());
        }

        Core.Configuration.Manager.Save(false);
        // Cancels the load task if it has not started yet.
        shutdownSource.Cancel();
    }
}
