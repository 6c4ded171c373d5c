using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;

internal sealed partial class ScanResultsViewModel : ViewModelBase
{
	private List<ScanItem> scanItems;

	private bool isLoading = false;

	private long checkedCount = 0L;

	private long uncheckedCount = 0L;

	private long totalCount = 0L;

	private bool hasAvailableElements = false;

	private bool isLoadDataVisible = false;

	private bool hasLimitedFunctionality = false;

	private object orderBySelected = null;

	private int mediaTypeId = 0;

	private readonly ICollectionView scanDataView;

	private readonly DelegateCommand2<TabButton> tabSelectedCommand;

	/// <summary>
	/// Builds the view in a fixed order: tabs, then the grouped and filtered view over an empty
	/// collection, then default sort and commands, and only last LoadData, so loaded items land in
	/// a view that is already grouped, filtered and sorted.
	/// </summary>
	public ScanResultsViewModel(AppContext appContext)
		: base(appContext)
	{
		IsLoading = true;
		IsLoadDataVisible = false;
		MediaTypeId = 0;
		ButtonTabEntities = new ObservableCollection<TabButton>();
		LoadTabs();
		ScanDataViewEntities = new ObservableCollection<ScanItem>();
		// The default view is shared by every binding to this collection, so the grouping, filter
		// and sort set here apply to all of them.
		scanDataView = CollectionViewSource.GetDefaultView(ScanDataViewEntities);
		scanDataView.GroupDescriptions.Add(new PropertyGroupDescription(ResourceLookup.GetString(-107609058)));
		((INotifyCollectionChanged)scanDataView).CollectionChanged += OnScanDataCollectionChanged;
		// The filter must be set before LoadData so items are filtered as they arrive; MediaTypeId
		// starts at 0 before it is set.
		scanDataView.Filter = MediaTypePredicate;
		// Setting the property, not the field, runs ApplyOrder; the field starts null so this
		// first assignment always differs and always applies the sort.
		OrderBySelected = SystemTypes.SortOrder.SizeDescending;
		LoadDataWithLimitCommand = new DelegateCommand(LoadDataWithLimit, CanLoadDataWithLimit);
		tabSelectedCommand = new DelegateCommand2<TabButton>(SelectTab, null);
		CheckOrUncheckAllCommand = new DelegateCommand2<bool>(CheckOrUncheckAll, null);
		CheckOrUncheckCommand = new DelegateCommand2<ScanItem>(CheckOrUncheck, null);
		CheckAllCommand = new DelegateCommand(CheckAll, CanCheckAll);
		UncheckAllCommand = new DelegateCommand(UncheckAll, CanUncheckAll);
		DeleteAllCommand = new DelegateCommand(DeleteAll, CanDeleteAll);
		OpenCommand = new DelegateCommand2<ScanItem>(Open, null);
		ExcludeCommand = new DelegateCommand2<ScanItem>(Exclude, null);
		OpenLocationCommand = new DelegateCommand2<ScanItem>(OpenLocation, null);
		OpenPropertiesCommand = new DelegateCommand2<ScanItem>(OpenProperties, null);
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
			// Compares object references, so a boxed enum equal in value but a different box still
			// counts as a change and reapplies the order.
			if (orderBySelected != value)
			{
				orderBySelected = value;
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
				// Raises two property names because other bound values depend on the media type,
				// then refreshes the view so the filter predicate runs again on every item.
				mediaTypeId = value;
				OnPropertyChanged(ResourceLookup.GetString(-107609077));
				OnPropertyChanged(ResourceLookup.GetString(-107609035));
				// Null-conditional because the setter runs in the constructor before scanDataView
				// is assigned.
				scanDataView?.Refresh();
			}
		}
	}

	public Predicate<object> MediaTypePredicate => IsMediaTypeMatch;

	public ObservableCollection<TabButton> ButtonTabEntities { get; set; }

	public ObservableCollection<ScanItem> ScanDataViewEntities { get; set; }

	public DelegateCommand LoadDataWithLimitCommand { get; private set; }

	public DelegateCommand2<TabButton> TabSelectedCommand => tabSelectedCommand;

	public DelegateCommand2<bool> CheckOrUncheckAllCommand { get; private set; }

	public DelegateCommand2<ScanItem> CheckOrUncheckCommand { get; private set; }

	public DelegateCommand CheckAllCommand { get; private set; }

	public DelegateCommand UncheckAllCommand { get; private set; }

	public DelegateCommand DeleteAllCommand { get; private set; }

	public DelegateCommand2<ScanItem> OpenCommand { get; private set; }

	public DelegateCommand2<ScanItem> ExcludeCommand { get; private set; }

	public DelegateCommand2<ScanItem> OpenLocationCommand { get; private set; }

	public DelegateCommand2<ScanItem> OpenPropertiesCommand { get; private set; }

	public override void OnWindowClosing(object sender, CancelEventArgs e)
	{
		// Cancels pending work before clearing, so loaders stop adding items to a collection that
		// is being emptied.
		CancellationSource.Cancel();
		ScanDataViewEntities.Clear();
		// Forces a collection after dropping the items so the memory they held is reclaimed when
		// the window closes.
		GC.Collect();
		GC.WaitForPendingFinalizers();
	}
}
