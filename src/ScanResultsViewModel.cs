/*
 * Shows the findings of one scan category in a sortable list with tick boxes and keeps the tick
 * counts current. LoadData fetches the findings on the thread pool through a ScanController
 * created on first use. It then hands Invoke an update that refills both a list of the entities
 * and a parallel list of rows built from them. Every change to the rows' view recounts through
 * UpdateCounts, while ticking, exclusion and the open actions go through the controller or
 * ProcessLauncher. Closing is refused while a scan or clean flag is set; otherwise the controller
 * is disposed and the cancellation source is cancelled.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;

[SuppressMessage("ReSharper", "ArrangeConstructorOrDestructorBody")]
[SuppressMessage("ReSharper", "ArrangeObjectCreationWhenTypeNotEvident")]
internal sealed partial class ScanResultsViewModel : ClosableViewModel
{
    #region Attributes

    private readonly ResourceNames moduleType;
    private readonly bool quietMode;
    /// <summary>
    /// Created lazily on the pool thread by LoadData, so it is null until the first load gets that
    /// far. The handlers check it for null.
    /// </summary>
    private ScanController scanController;
    private readonly int categoryId;
    private bool isScanning;
    private bool isCleaning;

    private string title;
    private bool isLoading;
    private bool isSaving;
    private long checkedCount;
    private long uncheckedCount;
    private long totalCount;
    private bool hasAvailableElements;
    private bool isLoadDataVisible;
    private bool hasLimitedFunctionality;
    private bool isOrderBySizeVisible;
    private object orderBySelected;

    private ObservableCollection<ScanResultItem> scanDataViewEntities;
    private readonly ICollectionView scanDataView;
    /// <summary>
    /// Holds the same findings as the rows, in load order. CheckFindings receives this whole list
    /// when all rows are ticked or unticked.
    /// </summary>
    private readonly List<ScanDataEntity> scanDataEntities;

    #endregion

    public ScanResultsViewModel(BaseWindow window, ResourceNames moduleType, bool quietMode, int categoryId, string title) : base(window)
    {
        this.moduleType = moduleType;
        this.quietMode = quietMode;
        this.categoryId = categoryId;
        isScanning = false;
        isCleaning = false;
        Title = title;
        window.Title = Title;
        IsLoadDataVisible = false;
        // The field starts false, so this raises a notification, and the loading state lasts until
        // LoadData's update clears it.
        IsLoading = true;
        IsSaving = false;
        // Ordering by size is offered only for the DriveCleaner module.
        IsOrderBySizeVisible = moduleType == ResourceNames.DriveCleaner;

        ScanDataViewEntities = new ObservableCollection<ScanResultItem>();
        scanDataView = CollectionViewSource.GetDefaultView(ScanDataViewEntities);
        // Every add, remove or clear on the rows reaches the view and recomputes the counts, so a
        // load of n rows recounts once for the clear and once per added row.
        scanDataView.CollectionChanged += OnScanDataViewCollectionChanged;
        scanDataEntities = new List<ScanDataEntity>();
        // This must come after scanDataView is created: the setter sorts that view at once, here
        // by element ascending.
        OrderBySelected = App.Widgets.SortOrder.ElementAscending;

        LoadDataWithLimitCommand = new RelayCommand(OnLoadDataWithLimit, CanLoadDataWithLimit);
        CheckOrUncheckAllCommand = new RelayCommand<bool>(OnCheckOrUncheckAll, null);
        CheckOrUncheckCommand = new RelayCommand(OnCheckOrUncheck, null);
        CheckAllCommand = new RelayCommand(OnCheckAll, CanCheckAll);
        UncheckAllCommand = new RelayCommand(OnUncheckAll, CanUncheckAll);
        ExcludeCommand = new RelayCommand<ScanResultItem>(OnExclude, null);
        OpenLocationCommand = new RelayCommand<ScanResultItem>(OnOpenLocation, null);
        OpenRegEditCommand = new RelayCommand<ScanResultItem>(OnOpenRegEdit, null);
        OpenPropertiesCommand = new RelayCommand<ScanResultItem>(OnOpenProperties, null);
        LoadData();
    }

    #region Properties

    public string Title
    {
        get => title;
        set
        {
            if (title != value)
            {
                title = value;
                NotifyPropertyChanged();
            }
        }
    }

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

    public bool IsSaving
    {
        get => isSaving;
        set
        {
            if (isSaving != value)
            {
                isSaving = value;
                NotifyPropertyChanged();
            }
        }
    }

    public long CheckedCount
    {
        get => checkedCount;
        set
        {
            if (checkedCount != value)
            {
                checkedCount = value;
                NotifyPropertyChanged();
            }
        }
    }

    public long UncheckedCount
    {
        get => uncheckedCount;
        set
        {
            if (uncheckedCount != value)
            {
                uncheckedCount = value;
                NotifyPropertyChanged();
            }
        }
    }

    public long TotalCount
    {
        get => totalCount;
        set
        {
            if (totalCount != value)
            {
                totalCount = value;
                NotifyPropertyChanged();
            }
        }
    }

    public bool HasAvailableElements
    {
        get => hasAvailableElements;
        set
        {
            if (hasAvailableElements != value)
            {
                hasAvailableElements = value;
                NotifyPropertyChanged();
            }
        }
    }

    public bool IsLoadDataVisible
    {
        get => isLoadDataVisible;
        set
        {
            if (isLoadDataVisible != value)
            {
                isLoadDataVisible = value;
                NotifyPropertyChanged();
            }
        }
    }

    public bool HasLimitedFunctionality
    {
        get => hasLimitedFunctionality;
        set
        {
            if (hasLimitedFunctionality != value)
            {
                hasLimitedFunctionality = value;
                NotifyPropertyChanged();
            }
        }
    }

    public bool IsOrderBySizeVisible
    {
        get => isOrderBySizeVisible;
        set
        {
            if (isOrderBySizeVisible != value)
            {
                isOrderBySizeVisible = value;
                NotifyPropertyChanged();
            }
        }
    }

    public object OrderBySelected
    {
        get => orderBySelected;
        set
        {
            // Both sides are object, so this compares references, and a newly boxed copy of the
            // same enum value counts as a change and sorts again.
            if (orderBySelected != value)
            {
                orderBySelected = value;
                // The sort is applied before listeners learn of the new value.
                ApplyOrder(value);
                NotifyPropertyChanged();
            }
        }
    }

    public ObservableCollection<ScanResultItem> ScanDataViewEntities
    {
        get => scanDataViewEntities;
        set => scanDataViewEntities = value;
    }

    public RelayCommand LoadDataWithLimitCommand { get; private set; }
    public RelayCommand<bool> CheckOrUncheckAllCommand { get; private set; }
    public RelayCommand CheckOrUncheckCommand { get; private set; }
    public RelayCommand CheckAllCommand { get; private set; }
    public RelayCommand UncheckAllCommand { get; private set; }
    public RelayCommand<ScanResultItem> ExcludeCommand { get; private set; }
    public RelayCommand<ScanResultItem> OpenLocationCommand { get; private set; }
    public RelayCommand<ScanResultItem> OpenRegEditCommand { get; private set; }
    public RelayCommand<ScanResultItem> OpenPropertiesCommand { get; private set; }

    #endregion

    #region Methods

    public override void OnWindowClosing(object o, CancelEventArgs eventArgs)
    {
        if (isScanning || isCleaning)
        {
            // The running operation is stopped unless IsSaving is set. Either way the close is
            // refused and the window stays open.
            if (!IsSaving)
                StopOperation();

            eventArgs.Cancel = true;
            return;
        }

        // The null check covers a window closed before LoadData created the controller. Cancelling
        // the source makes a pending load drop its findings.
        scanController?.Dispose();
        shutdownSource.Cancel();
    }

    #endregion

    /// <summary>
    /// Loads the findings of the category of the tool's scan whose Id is categoryId.
    /// </summary>
    private void LoadData()
    {
        IsLoading = true;
        var token = shutdownSource.Token;
        System.Threading.Tasks.Task.Run(() =>
        {
            // Created on the pool thread on the first load and reused on later loads.
            scanController ??= new ScanController(moduleType, quietMode);
            var findings = scanController.GetFindings(categoryId);
            // A cancel that arrives during GetFindings drops the findings here, and IsLoading is
            // then left true.
            if (token.IsCancellationRequested) return;
            Invoke(() =>
            {
                // Entities and rows are replaced together so they stay in step; each row is
                // ToResultItem of the finding at the same position.
                scanDataEntities.Clear();
                scanDataEntities.AddRange(findings);
                ScanDataViewEntities.Clear();
                foreach (var finding in findings)
                {
                    ScanDataViewEntities.Add(ScanController.ToResultItem(finding));
                }

                // IsLoading is cleared only here, after the rows are in place.
                IsLoading = false;
            });
        }, token);
    }

    private void OnScanDataViewCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => UpdateCounts();

    private void UpdateCounts()
    {
        // Counts cover every row. For example, 5 rows with 2 ticked give Total 5, Checked 2,
        // Unchecked 3 and HasAvailableElements true.
        TotalCount = ScanDataViewEntities.Count;
        CheckedCount = ScanDataViewEntities.Count(item => item.IsChecked);
        UncheckedCount = TotalCount - CheckedCount;
        HasAvailableElements = TotalCount > 0;
    }

    private void ApplyOrder(object order) => ApplyOrder(scanDataView, order);

    /// <summary>
    /// Orders the rows of a results view by size, largest first, or else by element.
    /// </summary>
    internal static void ApplyOrder(ICollectionView scanDataView, object order)
    {
        // Clearing first leaves exactly one sort rule on the view.
        scanDataView.SortDescriptions.Clear();
        // Only SizeDescending sorts by size, using the path ScanDataEntity.Size built from nameof.
        // Any other value, null included, sorts by Element ascending.
        scanDataView.SortDescriptions.Add(order is App.Widgets.SortOrder.SizeDescending
            ? new SortDescription(nameof(ScanResultItem.ScanDataEntity) + "." + nameof(ScanDataEntity.Size), ListSortDirection.Descending)
            : new SortDescription(nameof(ScanResultItem.Element), ListSortDirection.Ascending));
    }

    /// <summary>
    /// Reloading is allowed only while no load runs and functionality is not limited.
    /// </summary>
    private bool CanLoadDataWithLimit(object parameter) => !IsLoading && !HasLimitedFunctionality;

    private void OnLoadDataWithLimit(object parameter) => LoadData();

    private void OnCheckOrUncheckAll(bool isChecked)
    {
        foreach (var item in ScanDataViewEntities)
        {
            // Changing IsChecked on a row raises no collection change, so the counts are
            // recomputed explicitly at the end.
            item.IsChecked = isChecked;
        }

        // The whole entity list is stored at once. Before the controller exists, only the rows
        // change.
        scanController?.CheckFindings(scanDataEntities, isChecked);
        UpdateCounts();
    }

    /// <summary>
    /// The row's tick, already changed by its check box, is stored.
    /// </summary>
    private void OnCheckOrUncheck(object parameter)
    {
        // A parameter that is not a row is ignored.
        if (parameter is not ScanResultItem item) return;
        // Only this row's entity is stored, with the tick it already shows. The counts are
        // recomputed because the tick raised no collection change.
        scanController?.CheckFindings([item.ScanDataEntity], item.IsChecked);
        UpdateCounts();
    }

    /// <summary>
    /// Check all is offered only while at least one row is unticked, and uncheck all only while at
    /// least one is ticked.
    /// </summary>
    private bool CanCheckAll(object parameter) => UncheckedCount > 0;

    private bool CanUncheckAll(object parameter) => CheckedCount > 0;

    private void OnCheckAll(object parameter) => OnCheckOrUncheckAll(true);

    private void OnUncheckAll(object parameter) => OnCheckOrUncheckAll(false);

    /// <summary>
    /// Leaves the row's file, folder, key or value out of every later scan.
    /// </summary>
    private void OnExclude(ScanResultItem item)
    {
        if (item is null || scanController is null) return;
        // A false result means the exclusion limit was reached: the user is told and the row stays
        // in the list.
        if (!scanController.Exclude([item.ScanDataEntity]))
        {
            ScanUi.ConfirmDialog.Display(Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.ExclusionLimitReached);
            return;
        }

        // On success the entity and its row leave both lists, and removing the row recounts
        // through the view's change event.
        scanDataEntities.Remove(item.ScanDataEntity);
        ScanDataViewEntities.Remove(item);
    }

    private void OnOpenLocation(ScanResultItem item)
    {
        // The location and properties actions both use the entity's full path.
        if (item is not null) ProcessLauncher.OpenLocation(item.ScanDataEntity.FullPath);
    }

    private void OnOpenRegEdit(ScanResultItem item)
    {
        // The path is the hive formatted from its id, then a backslash, then the key.
        if (item is not null) ProcessLauncher.OpenRegistryEditor(RegistryPathFormatter.FromId(item.ScanDataEntity.RegistryHive) + "\\" + item.ScanDataEntity.RegistryKey);
    }

    private void OnOpenProperties(ScanResultItem item)
    {
        if (item is not null) ProcessLauncher.ShowProperties(item.ScanDataEntity.FullPath);
    }

    /// <summary>
    /// Stops the running load.
    /// </summary>
    private void StopOperation() => shutdownSource.Cancel();
}
