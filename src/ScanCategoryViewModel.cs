/*
 * Shows the stored scan categories of one tool, grouped by their Section value, with running
 * counts of checked and unchecked ones. LoadCategories creates a ScanController and fills the list
 * from it in the background, and every tick change follows the same InBackground and Invoke
 * pattern: the controller stores the change first, then the items and counts are updated. The
 * counts decide which of the Check All and Uncheck All commands is enabled. Closing the window
 * cancels shutdownSource and disposes the controller once StoreWork completes.
 */
#region

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Mibetix.Common.Wpf.Core;
using Language = Mibetix.Common.Wpf.Core.Language;

#endregion

internal sealed partial class ScanCategoryViewModel : ClosableViewModel
{
    #region Variable

    private readonly ResourceNames _tool;
    private readonly bool _isHiddenMode;
    /// <summary>
    /// Created by LoadCategories and shared by every later check change and by the closing handler,
    /// which disposes it.
    /// </summary>
    private ScanController _scanController;
    private string _title;
    private bool _isLoading;
    private long _checkedCount;
    private long _uncheckedCount;
    private long _totalCount;
    private readonly ICollectionView _scanCategoryCollectionViewSource;

    #endregion

    #region Constructor

    public ScanCategoryViewModel(BaseWindow owner, ResourceNames tool, bool hiddenMode) :
        base(owner)
    {
        _tool = tool;
        _isHiddenMode = hiddenMode;
        var scanTitle = Language.Scanner.ScanResult;
        // Only the English title is prefixed with the tool's name, read by reflection from a
        // public static property of Language.Application named after the enum value; when no such
        // property exists the ?. chain yields an empty name and the title starts with a space.
        if (CleanerSettings.GetLanguage() == LanguageType.English)
        {
            var propertyInfo = typeof(Mibetix.Common.Wpf.Core.Language.Application).GetProperty(
                tool.ToString(), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            scanTitle = $"{propertyInfo?.GetValue(propertyInfo.Name)?.ToString() ?? string.Empty} {Language.Scanner.ScanResult}";
        }


        Title = scanTitle;
        owner.Title = scanTitle;
        // LoadCategories clears this once its items are added.
        IsLoading = true;
        ScanCategoryViewEntities = new ObservableCollection<ScanCategoryItem>();
        _scanCategoryCollectionViewSource =
            CollectionViewSource.GetDefaultView(ScanCategoryViewEntities);
        // Rows are grouped by their Section value. Items added later are placed into groups
        // automatically.
        _scanCategoryCollectionViewSource.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ScanCategoryItem.Section)));
        // LoadCategories assigns _scanController synchronously before its background work, which
        // the CheckOrUncheckAll call below relies on.
        LoadCategories();
        CheckOrUncheckCommand = new RelayCommand<ScanCategoryItem>(p => CheckOrUncheckCategory(p));
        ShowScanDataCommand = new RelayCommand<ScanCategoryItem>(p => GridViewBusiness.ShowScanData(p));
        // Check All is enabled only when nothing is checked and Uncheck All only when everything
        // is; with 3 of 5 categories checked both are disabled.
        CheckAllCommand = new RelayCommand(_ => CheckOrUncheckAll(), _ => CheckedCount == 0);
        UncheckAllCommand = new RelayCommand(_ => CheckOrUncheckAll(true), _ => UncheckedCount == 0);
        // Stores every category as checked through the controller when the window opens.
        CheckOrUncheckAll();
    }

    #endregion

    #region Property

    public string Title
    {
        get { return _title; }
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
        get { return _isLoading; }
        set
        {
            if (_isLoading != value)
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
    }

    public long CheckedCount
    {
        get { return _checkedCount; }
        set
        {
            if (_checkedCount != value)
            {
                _checkedCount = value;
                OnPropertyChanged(nameof(CheckedCount));
            }
        }
    }

    public long UncheckedCount
    {
        get { return _uncheckedCount; }
        set
        {
            if (_uncheckedCount != value)
            {
                _uncheckedCount = value;
                OnPropertyChanged(nameof(UncheckedCount));
            }
        }
    }

    public long TotalCount
    {
        get { return _totalCount; }
        set
        {
            if (_totalCount != value)
            {
                _totalCount = value;
                OnPropertyChanged(nameof(TotalCount));
            }
        }
    }

    public ObservableCollection<ScanCategoryItem> ScanCategoryViewEntities { get; set; }
    public RelayCommand<ScanCategoryItem> CheckOrUncheckCommand { get; private set; }
    public RelayCommand<ScanCategoryItem> ShowScanDataCommand { get; private set; }
    public RelayCommand CheckAllCommand { get; private set; }
    public RelayCommand UncheckAllCommand { get; private set; }
    #endregion

    /// <summary>
    /// Loads the stored findings of the tool's scan as categories.
    /// </summary>
    private void LoadCategories()
    {
        _scanController = new ScanController(_tool, _isHiddenMode);
        InBackground(() =>
        {
            var categories = _scanController.GetCategories();
            Invoke(() =>
            {
                foreach (var category in categories)
                {
                    ScanCategoryViewEntities.Add(category);
                }

                UpdateCounts();
                IsLoading = false;
            });
        });
    }

    /// <summary>
    /// Checks every category, or unchecks every one when asked to.
    /// </summary>
    private void CheckOrUncheckAll(bool uncheckAll = false) => CheckOrUncheck(null, !uncheckAll);

    /// <summary>
    /// Stores the tick of a category, as its check box left it, for its findings.
    /// </summary>
    private void CheckOrUncheckCategory(ScanCategoryItem item) => CheckOrUncheck(item, item.IsChecked);

    private void CheckOrUncheck(ScanCategoryItem item, bool isChecked)
    {
        InBackground(() =>
        {
            // A null item passes a null id, the case CheckOrUncheckAll uses for all categories.
            _scanController.CheckCategory(item?.ScanCategoryEntity.Id, isChecked);
            Invoke(() =>
            {
                foreach (var category in ScanCategoryViewEntities.Where(category => item is null || ReferenceEquals(category, item)))
                {
                    category.IsChecked = isChecked;
                    // Checking a category counts all of its findings as checked; unchecking sets
                    // that count to 0.
                    category.TotalChecked = isChecked ? category.TotalCount : 0;
                }

                UpdateCounts();
            });
        });
    }

    private void UpdateCounts()
    {
        TotalCount = ScanCategoryViewEntities.Count;
        CheckedCount = ScanCategoryViewEntities.Count(category => category.IsChecked);
        // Derived rather than counted, so the two counts always add up to TotalCount.
        UncheckedCount = TotalCount - CheckedCount;
    }

    public override void OnWindowClosing(object sender, CancelEventArgs e)
    {
        // ContinueWith runs after StoreWork finishes in any state, so the controller is disposed
        // only after that work ends, without blocking the close.
        shutdownSource.Cancel();
        StoreWork.ContinueWith(_ => _scanController.Dispose());
    }
}
