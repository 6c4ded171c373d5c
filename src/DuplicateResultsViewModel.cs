/*
 * Shows the duplicates of the last scan in a grouped, filtered and sorted list, and lets the user
 * tick, delete, exclude or open them. The constructor builds the media tabs and wraps
 * ScanDataViewEntities in its default collection view with a grouping, a media-type filter and a
 * size-descending sort. It then wires the commands and calls LoadData last, so the view exists
 * before rows arrive. scanItems keeps every result of the scan, while ScanDataViewEntities keeps
 * only the rows loaded so far, and deletions and exclusions remove a row from both. Each change
 * the view reports recomputes the counters, and the buttons' can-execute checks read those
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;
using DuplicateFinderTexts = Mibetix.Common.Wpf.Core.Language.DuplicateFinder;

internal sealed partial class DuplicateResultsViewModel : ClosableViewModel
{
	/// <summary>
	/// A copy of DuplicateFinder.LastResult. Rows past the first page wait here until
	/// LoadDataWithLimit adds them.
	/// </summary>
	private List<ScanItem> scanItems;

	private bool isLoading = false;

	private long checkedCount = 0L;

	private long uncheckedCount = 0L;

	private long totalCount = 0L;

	private bool hasAvailableElements = false;

	private bool isLoadDataVisible = false;

	private bool hasLimitedFunctionality = false;

	/// <summary>
	/// The setter compares with != on object, which is reference equality.
	/// </summary>
	private object orderBySelected = null;

	/// <summary>
	/// 0 lets every row through the filter; any other value keeps only rows carrying that media
	/// type.
	/// </summary>
	private int mediaTypeId = 0;

	/// <summary>
	/// Filtering, sorting and grouping happen in this view; ScanDataViewEntities itself keeps
	/// insertion order.
	/// </summary>
	private readonly ICollectionView scanDataView;

	private readonly RelayCommand<NavigationItem> tabSelectedCommand;

	public DuplicateResultsViewModel(BaseWindow appContext)
		: base(appContext)
	{
		// Stays true until LoadData has filled the first page.
		IsLoading = true;
		IsLoadDataVisible = false;
		MediaTypeId = 0;
		ButtonTabEntities = new ObservableCollection<NavigationItem>();
		LoadTabs();
		ScanDataViewEntities = new ObservableCollection<ScanItem>();
		// The default view is the one shared by bindings to the same collection, so the filter,
		// sort and grouping set here are what the window shows.
		scanDataView = CollectionViewSource.GetDefaultView(ScanDataViewEntities);
		scanDataView.GroupDescriptions.Add(new PropertyGroupDescription(ResourceLookup.GetString(-107609058)));
		((INotifyCollectionChanged)scanDataView).CollectionChanged += OnScanDataCollectionChanged;
		scanDataView.Filter = MediaTypePredicate;
		// The setter runs ApplyOrder, which needs scanDataView, so this must come after the view
		// is assigned.
		OrderBySelected = App.Widgets.SortOrder.SizeDescending;
		LoadDataWithLimitCommand = new RelayCommand(LoadDataWithLimit, CanLoadDataWithLimit);
		tabSelectedCommand = new RelayCommand<NavigationItem>(SelectTab, null);
		CheckOrUncheckAllCommand = new RelayCommand<bool>(CheckOrUncheckAll, null);
		CheckOrUncheckCommand = new RelayCommand<ScanItem>(CheckOrUncheck, null);
		CheckAllCommand = new RelayCommand(CheckAll, CanCheckAll);
		UncheckAllCommand = new RelayCommand(UncheckAll, CanUncheckAll);
		DeleteAllCommand = new RelayCommand(DeleteAll, CanDeleteAll);
		OpenCommand = new RelayCommand<ScanItem>(Open, null);
		ExcludeCommand = new RelayCommand<ScanItem>(Exclude, null);
		OpenLocationCommand = new RelayCommand<ScanItem>(OpenLocation, null);
		OpenPropertiesCommand = new RelayCommand<ScanItem>(OpenProperties, null);
		// Runs last because it needs the view, the handler and the commands to be in place.
		LoadData();
	}

	public bool IsLoading
	{
		get
		{
			return isLoading;
		}
		set
		{
			if (isLoading != value)
			{
				isLoading = value;
				OnPropertyChanged(ResourceLookup.GetString(-107595556));
			}
		}
	}

	public long CheckedCount
	{
		get
		{
			return checkedCount;
		}
		set
		{
			if (checkedCount != value)
			{
				checkedCount = value;
				OnPropertyChanged(ResourceLookup.GetString(-107598428));
			}
		}
	}

	public long UncheckedCount
	{
		get
		{
			return uncheckedCount;
		}
		set
		{
			if (uncheckedCount != value)
			{
				uncheckedCount = value;
				OnPropertyChanged(ResourceLookup.GetString(-107598383));
			}
		}
	}

	public long TotalCount
	{
		get
		{
			return totalCount;
		}
		set
		{
			if (totalCount != value)
			{
				totalCount = value;
				OnPropertyChanged(ResourceLookup.GetString(-107544895));
			}
		}
	}

	public bool HasAvailableElements
	{
		get
		{
			return hasAvailableElements;
		}
		set
		{
			if (hasAvailableElements != value)
			{
				hasAvailableElements = value;
				OnPropertyChanged(ResourceLookup.GetString(-107601916));
			}
		}
	}

	public bool IsLoadDataVisible
	{
		get
		{
			return isLoadDataVisible;
		}
		set
		{
			if (isLoadDataVisible != value)
			{
				isLoadDataVisible = value;
				OnPropertyChanged(ResourceLookup.GetString(-107598140));
			}
		}
	}

	public bool HasLimitedFunctionality
	{
		get
		{
			return hasLimitedFunctionality;
		}
		set
		{
			if (hasLimitedFunctionality != value)
			{
				hasLimitedFunctionality = value;
				OnPropertyChanged(ResourceLookup.GetString(-107598100));
			}
		}
	}

	public object OrderBySelected
	{
		get
		{
			return orderBySelected;
		}
		set
		{
			if (orderBySelected != value)
			{
				orderBySelected = value;
				// The sort is applied before listeners hear of the change.
				ApplyOrder(value);
				OnPropertyChanged(ResourceLookup.GetString(-107598025));
			}
		}
	}

	public int MediaTypeId
	{
		get
		{
			return mediaTypeId;
		}
		set
		{
			if (mediaTypeId != value)
			{
				mediaTypeId = value;
				OnPropertyChanged(ResourceLookup.GetString(-107609077));
				OnPropertyChanged(ResourceLookup.GetString(-107609035));
				// Refresh re-runs MediaTypePredicate over every row. The null check covers the
				// constructor's early assignment, made before the view exists.
				scanDataView?.Refresh();
			}
		}
	}

	public Predicate<object> MediaTypePredicate => IsMediaTypeMatch;

	public ObservableCollection<NavigationItem> ButtonTabEntities { get; set; }

	public ObservableCollection<ScanItem> ScanDataViewEntities { get; set; }

	public RelayCommand LoadDataWithLimitCommand { get; private set; }

	public RelayCommand<NavigationItem> TabSelectedCommand => tabSelectedCommand;

	public RelayCommand<bool> CheckOrUncheckAllCommand { get; private set; }

	public RelayCommand<ScanItem> CheckOrUncheckCommand { get; private set; }

	public RelayCommand CheckAllCommand { get; private set; }

	public RelayCommand UncheckAllCommand { get; private set; }

	public RelayCommand DeleteAllCommand { get; private set; }

	public RelayCommand<ScanItem> OpenCommand { get; private set; }

	public RelayCommand<ScanItem> ExcludeCommand { get; private set; }

	public RelayCommand<ScanItem> OpenLocationCommand { get; private set; }

	public RelayCommand<ScanItem> OpenPropertiesCommand { get; private set; }

	public override void OnWindowClosing(object sender, CancelEventArgs e)
	{
		// Cancels shutdownSource, empties the shown rows, then forces a collection and waits for
		// pending finalizers.
		shutdownSource.Cancel();
		ScanDataViewEntities.Clear();
		GC.Collect();
		GC.WaitForPendingFinalizers();
	}

	/// <summary>
	/// How many rows LoadData shows at first; LoadDataWithLimit adds the rest.
	/// </summary>
	private const int FirstPageSize = 500;

	/// <summary>
	/// Tab 0 shows every duplicate, the others one media family each (FileSignatures).
	/// </summary>
	private void LoadTabs()
	{
		// Only the first tab starts selected.
		ButtonTabEntities.Add(new NavigationItem { Id = FileSignatures.None, Name = DuplicateFinderTexts.AllFiles, IsSelected = true });
		ButtonTabEntities.Add(new NavigationItem { Id = FileSignatures.Images, Name = DuplicateFinderTexts.Images });
		ButtonTabEntities.Add(new NavigationItem { Id = FileSignatures.Audio, Name = DuplicateFinderTexts.Audio });
		ButtonTabEntities.Add(new NavigationItem { Id = FileSignatures.Video, Name = DuplicateFinderTexts.Video });
		ButtonTabEntities.Add(new NavigationItem { Id = FileSignatures.Documents, Name = DuplicateFinderTexts.Documents });
		ButtonTabEntities.Add(new NavigationItem { Id = FileSignatures.Archives, Name = DuplicateFinderTexts.Archives });
	}

	private void SelectTab(NavigationItem tab)
	{
		if (tab == null)
		{
			return;
		}
		// Afterwards exactly the given tab is selected. A tab not in the collection leaves none
		// selected but still sets the filter.
		foreach (NavigationItem button in ButtonTabEntities)
		{
			button.IsSelected = button == tab;
		}
		// Setting MediaTypeId refreshes the filtered view.
		MediaTypeId = tab.Id;
	}

	private bool IsMediaTypeMatch(object item)
	{
		// && binds tighter than ||, so with MediaTypeId 0 every object passes. Otherwise only a
		// ScanItem of that media type passes.
		return MediaTypeId == 0 || item is ScanItem scanItem && scanItem.MediaTypeId == MediaTypeId;
	}

	/// <summary>
	/// Shows the first page of the last scan's duplicates.
	/// </summary>
	private void LoadData()
	{
		// Functionality is limited if the license is restricted or not valid; this blocks loading
		// rows beyond the first page.
		HasLimitedFunctionality = LicenseChecker2.IsRestricted(LicenseContext.LicenseEntity) || !LicenseChecker2.IsValid(LicenseContext.LicenseEntity);
		// A new list, so removals here leave DuplicateFinder.LastResult as it was.
		scanItems = new List<ScanItem>(DuplicateFinder.LastResult);
		// With 1,200 results, 500 rows are shown and the load button appears. With exactly 500,
		// all are shown and it stays hidden.
		foreach (ScanItem item in scanItems.Take(FirstPageSize))
		{
			ScanDataViewEntities.Add(item);
		}
		IsLoadDataVisible = scanItems.Count > FirstPageSize;
		IsLoading = false;
	}

	private bool CanLoadDataWithLimit(object parameter)
	{
		// Loading the rest needs both hidden rows and an unrestricted license.
		return IsLoadDataVisible && !HasLimitedFunctionality;
	}

	private void LoadDataWithLimit(object parameter)
	{
		// Adds, in scanItems' order, each row not already shown; each add is its own collection
		// change.
		foreach (ScanItem item in scanItems.Except(ScanDataViewEntities).ToList())
		{
			ScanDataViewEntities.Add(item);
		}
		// After this every row is loaded, so the button hides.
		IsLoadDataVisible = false;
	}

	/// <summary>
	/// Orders the rows by size, largest first, or by path.
	/// </summary>
	private void ApplyOrder(object order)
	{
		// Cleared first so only one sort is ever in force.
		scanDataView.SortDescriptions.Clear();
		// SizeDescending sorts by Size, largest first; any other value, null included, sorts by
		// path, ascending.
		scanDataView.SortDescriptions.Add(order is App.Widgets.SortOrder.SizeDescending
			? new SortDescription(nameof(ScanItem.Size), ListSortDirection.Descending)
			: new SortDescription(nameof(ScanItem.Element), ListSortDirection.Ascending));
	}

	private void OnScanDataCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		// This also fires for filter refreshes, not just adds and removals.
		UpdateCounts();
	}

	private void UpdateCounts()
	{
		// The counts cover every loaded row, whatever tab filters the view. For example, 3 rows
		// with 2 ticked give Total 3, Checked 2 and Unchecked 1.
		TotalCount = ScanDataViewEntities.Count;
		CheckedCount = ScanDataViewEntities.Count(item => item.IsChecked);
		UncheckedCount = TotalCount - CheckedCount;
		HasAvailableElements = TotalCount > 0;
	}

	private void CheckOrUncheckAll(bool isChecked)
	{
		foreach (ScanItem item in ScanDataViewEntities)
		{
			// Changing IsChecked raises no collection change, so the counts are updated explicitly
			// below.
			item.IsChecked = isChecked;
		}
		UpdateCounts();
	}

	/// <summary>
	/// The row's tick, already changed by its check box, is counted.
	/// </summary>
	private void CheckOrUncheck(ScanItem item)
	{
		UpdateCounts();
	}

	private bool CanCheckAll(object parameter)
	{
		// Enabled only while some loaded row is unticked.
		return UncheckedCount > 0;
	}

	private bool CanUncheckAll(object parameter)
	{
		// Enabled only while some loaded row is ticked.
		return CheckedCount > 0;
	}

	private void CheckAll(object parameter)
	{
		CheckOrUncheckAll(true);
	}

	private void UncheckAll(object parameter)
	{
		CheckOrUncheckAll(false);
	}

	private bool CanDeleteAll(object parameter)
	{
		// Enabled only while at least one loaded row is ticked.
		return CheckedCount > 0;
	}

	/// <summary>
	/// Deletes the checked copies once confirmed; the rows of the files deleted go.
	/// </summary>
	private void DeleteAll(object parameter)
	{
		// Nothing is deleted unless the user confirms.
		if (!ScanUi.ConfirmDialog.ShowAndConfirm(Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.DeleteElementLoss))
		{
			return;
		}
		// Only the rows Delete reports as deleted are removed; a ticked file it could not delete
		// stays listed and ticked.
		foreach (ScanItem item in DuplicateFinder.Delete(ScanDataViewEntities.Where(item => item.IsChecked).ToList()))
		{
			// Removing from scanItems too keeps LoadDataWithLimit from adding the row back.
			scanItems.Remove(item);
			ScanDataViewEntities.Remove(item);
		}
	}

	private void Open(ScanItem item)
	{
		if (item != null)
		{
			ProcessLauncher.Open(item.Element);
		}
	}

	/// <summary>
	/// Leaves the row's file out of every later scan.
	/// </summary>
	private void Exclude(ScanItem item)
	{
		if (item == null)
		{
			return;
		}
		using (OptionsPage options = new OptionsPage())
		{
			// If the options report the exclusion limit for one more entry, a message is shown and
			// nothing changes.
			if (options.HasExcludedLimit(1))
			{
				ScanUi.ConfirmDialog.Display(Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.ExclusionLimitReached);
				return;
			}
			// Stored exclusions are read by DuplicateFinder.Find, which skips matching files.
			options.AddOrUpdate([ExcludedEntity.CreateFile(item.Element)]);
		}
		// The row leaves both lists, so loading the rest does not bring it back.
		scanItems.Remove(item);
		ScanDataViewEntities.Remove(item);
		AppLifecycle.RaiseDatabaseEntityUpdated();
	}

	private void OpenLocation(ScanItem item)
	{
		if (item != null)
		{
			ProcessLauncher.OpenLocation(item.Element);
		}
	}

	private void OpenProperties(ScanItem item)
	{
		if (item != null)
		{
			ProcessLauncher.ShowProperties(item.Element);
		}
	}
}
