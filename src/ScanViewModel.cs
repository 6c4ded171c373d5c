
internal sealed partial class ScanViewModel : CancellableWindowBase
{
    private readonly ResourceNames cleanerKind;
    private readonly bool isAutomatic;
    /// <summary>
    /// Built from the kind and automatic flag; every load and check change goes through this
    /// controller.
    /// </summary>
    private readonly ScanController scanProvider;
    private string title;
    private bool isLoading;
    private long checkedCount;
    private long uncheckedCount;
    private long totalCount;
    private System.Collections.ObjectModel.ObservableCollection<ScanCategoryItem> scanCategoryViewEntities;
    /// <summary>
    /// The grouped view over the collection made in the constructor; the ScanCategoryViewEntities
    /// setter does not rebuild it.
    /// </summary>
    private readonly System.ComponentModel.ICollectionView categoriesView;
    private RelayCommand<ScanCategoryItem> checkOrUncheckCommand;
    private RelayCommand<ScanCategoryItem> showScanDataCommand;

    public ScanViewModel(BaseWindow window, ResourceNames kind, bool isAutomatic)
      : base(window)
    {
        this.cleanerKind = kind;
        this.isAutomatic = isAutomatic;
        this.scanProvider = new ScanController(this.cleanerKind, this.isAutomatic);
        string title = Mibetix.Common.Wpf.Core.Language.Scanner.ScanResult;
        // Only in mode 0 is the title prefixed with the kind's display text. That text is found as
        // a public static property of Language.Application named after kind.ToString().
        if ((int)CleanerSettings.GetMode() == 0)
        {
            System.Reflection.PropertyInfo property = typeof(Mibetix.Common.Wpf.Core.Language.Application).GetProperty(kind.ToString(), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            // For a static property GetValue ignores the target passed in. With no matching
            // property, or a null value, the prefix is empty and the title is the separator string
            // followed by the scan-result text.
            title = (property?.GetValue(property.Name)?.ToString() ?? string.Empty) + StringLookup.Get(91635212) + title;
        }
        this.Title = title;
        window.Title = title;
        // Stays true until the load callback has added the categories.
        this.IsLoading = true;
        this.ScanCategoryViewEntities = new System.Collections.ObjectModel.ObservableCollection<ScanCategoryItem>();
        this.categoriesView = System.Windows.Data.CollectionViewSource.GetDefaultView(this.ScanCategoryViewEntities);
        this.categoriesView.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription(StringLookup.Get(91629923)));
        // The counts set at the end of the constructor cover the collection as it stands then; the
        // load callback adds the categories and recomputes them.
        this.LoadCategories();
        this.CheckOrUncheckCommand = new RelayCommand<ScanCategoryItem>(this.CheckOrUncheck, null);
        this.ShowScanDataCommand = new RelayCommand<ScanCategoryItem>(this.ShowScanData, null);
        this.CheckAllCommand = new RelayCommand(this.CheckAll, this.CanCheckAll);
        this.UncheckAllCommand = new RelayCommand(this.UncheckAll, this.CanUncheckAll);
        this.UpdateCounts();
    }

    public string Title
    {
        get => this.title;
        set
        {
            // Equal values return early, so bindings see PropertyChanged only on a real change;
            // the other setters below do the same.
            if (this.title == value)
                return;
            this.title = value;
            this.OnPropertyChanged(StringLookup.Get(91638058));
        }
    }

    public bool IsLoading
    {
        get => this.isLoading;
        set
        {
            if (this.isLoading == value)
                return;
            this.isLoading = value;
            this.OnPropertyChanged(StringLookup.Get(91638078));
        }
    }

    public long CheckedCount
    {
        get => this.checkedCount;
        set
        {
            if (this.checkedCount == value)
                return;
            this.checkedCount = value;
            this.OnPropertyChanged(StringLookup.Get(91636446));
        }
    }

    public long UncheckedCount
    {
        get => this.uncheckedCount;
        set
        {
            if (this.uncheckedCount == value)
                return;
            this.uncheckedCount = value;
            this.OnPropertyChanged(StringLookup.Get(91636393));
        }
    }

    public long TotalCount
    {
        get => this.totalCount;
        set
        {
            if (this.totalCount == value)
                return;
            this.totalCount = value;
            this.OnPropertyChanged(StringLookup.Get(91632555));
        }
    }

    public System.Collections.ObjectModel.ObservableCollection<ScanCategoryItem> ScanCategoryViewEntities
    {
        get => this.scanCategoryViewEntities;
        set => this.scanCategoryViewEntities = value;
    }

    public RelayCommand<ScanCategoryItem> CheckOrUncheckCommand
    {
        get => this.checkOrUncheckCommand;
        private set => this.checkOrUncheckCommand = value;
    }

    public RelayCommand<ScanCategoryItem> ShowScanDataCommand
    {
        get => this.showScanDataCommand;
        private set => this.showScanDataCommand = value;
    }

    public RelayCommand CheckAllCommand
    {
        get => this.checkAllCommand;
        private set => this.checkAllCommand = value;
    }

    public RelayCommand UncheckAllCommand
    {
        get => this.uncheckAllCommand;
        private set => this.uncheckAllCommand = value;
    }

    private RelayCommand checkAllCommand;
    private RelayCommand uncheckAllCommand;

    /// <summary>
    /// Loads the stored findings of the tool's scan as categories.
    /// </summary>
    private void LoadCategories() => this.InBackground(() =>
    {
        // The categories are fetched inside InBackground, then added and IsLoading cleared
        // together inside Invoke.
        var categories = this.scanProvider.GetCategories();
        this.Invoke(() =>
        {
            foreach (var category in categories)
                this.ScanCategoryViewEntities.Add(category);
            this.UpdateCounts();
            this.IsLoading = false;
        });
    });

    private void UpdateCounts()
    {
        // Counts categories, not findings. For example, five categories with two ticked give Total
        // 5, Checked 2 and Unchecked 3.
        this.TotalCount = this.ScanCategoryViewEntities.Count;
        this.CheckedCount = this.ScanCategoryViewEntities.Count(category => category.IsChecked);
        // Derived rather than counted, so Checked plus Unchecked always equals Total.
        this.UncheckedCount = this.TotalCount - this.CheckedCount;
    }

    /// <summary>
    /// Stores the tick of a category, as its check box left it, for its findings.
    /// </summary>
    private void CheckOrUncheck(ScanCategoryItem item) => this.CheckOrUncheck(item, item.IsChecked);

    /// <summary>
    /// Checks or unchecks the findings of one category, or of every one with none given.
    /// </summary>
    private void CheckOrUncheck(ScanCategoryItem item, bool isChecked) => this.InBackground(() =>
    {
        // A null item sends a null Id to the controller, covering every category; CheckAll and
        // UncheckAll take this path.
        this.scanProvider.CheckCategory(item?.ScanCategoryEntity.Id, isChecked);
        this.Invoke(() =>
        {
            // ReferenceEquals matches only the very instance passed in; a null item matches every
            // category.
            foreach (var category in this.ScanCategoryViewEntities.Where(category => item is null || ReferenceEquals(category, item)))
            {
                category.IsChecked = isChecked;
                // All or nothing: a category with TotalCount 12 gets TotalChecked 12 when ticked
                // and 0 when unticked.
                category.TotalChecked = isChecked ? category.TotalCount : 0;
            }
            this.UpdateCounts();
        });
    });

    private void ShowScanData(ScanCategoryItem item) => GridViewBusiness.ShowScanData(item);

    private void CheckAll(object parameter) => this.CheckOrUncheck(null, true);

    private void UncheckAll(object parameter) => this.CheckOrUncheck(null, false);

    /// <summary>
    /// Check all is enabled only while nothing is checked, uncheck all only while nothing is
    /// unchecked.
    /// </summary>
    private bool CanCheckAll(object parameter) => this.CheckedCount == 0;

    /// <summary>
    /// With 3 of 5 ticked, Checked is 3 and Unchecked is 2, so both commands are disabled. With no
    /// categories both counts are 0, so both commands are enabled.
    /// </summary>
    private bool CanUncheckAll(object parameter) => this.UncheckedCount == 0;
}
