using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;

internal sealed partial class CleanupViewModel : ViewModelBase
{
	private readonly CleanerKind cleanerKind;

	private readonly bool isAutomatic;

	private ScanWorker? scanWorker = null;

	private readonly int itemLimit;

	private bool isScanning = false;

	private bool isDeleting = false;

	private string title = null;

	private bool isLoading = false;

	private bool isSaving = false;

	private long checkedCount = 0L;

	private long uncheckedCount = 0L;

	private long totalCount = 0L;

	private bool hasAvailableElements = false;

	private bool isLoadDataVisible = false;

	private bool hasLimitedFunctionality = false;

	private bool isOrderBySizeVisible = false;

	private object orderBySelected = null;

	private ObservableCollection<CleanupItem> scanDataViewEntities;

	private readonly ICollectionView scanDataView;

	private readonly List<ScanDataEntity> scanDataEntities;

	private DelegateCommand2<bool> checkOrUncheckAllCommand;

	private DelegateCommand2<CleanupItem> excludeCommand;

	private DelegateCommand2<CleanupItem> openLocationCommand;

	private DelegateCommand2<CleanupItem> openRegEditCommand;

	private DelegateCommand2<CleanupItem> openPropertiesCommand;

	/// <summary>
	/// Order matters: counts and flags are reset, the view is hooked before the sort default is
	/// applied, and LoadData runs last so items meet a configured view.
	/// </summary>
	public CleanupViewModel(AppContext appContext, CleanerKind kind, bool automatic, int limit, string title)
		: base(appContext)
	{
		cleanerKind = kind;
		isAutomatic = automatic;
		itemLimit = limit;
		isScanning = false;
		isDeleting = false;
		Title = title;
		// Pushes the title to the shared context so the host window shows it.
		appContext.Title = Title;
		IsLoadDataVisible = false;
		IsLoading = true;
		IsSaving = false;
		// Size ordering is offered only for the drive cleaner.
		IsOrderBySizeVisible = kind == CleanerKind.DriveCleaner;
		ScanDataViewEntities = new ObservableCollection<CleanupItem>();
		scanDataView = CollectionViewSource.GetDefaultView(ScanDataViewEntities);
		((INotifyCollectionChanged)scanDataView).CollectionChanged += OnScanDataCollectionChanged;
		scanDataEntities = new List<ScanDataEntity>();
		// The field starts null, so this assignment always triggers ApplyOrder.
		OrderBySelected = SystemTypes.SortOrder.ElementAscending;
		LoadDataWithLimitCommand = new DelegateCommand(LoadDataWithLimit, CanLoadDataWithLimit);
		CheckOrUncheckAllCommand = new DelegateCommand2<bool>(CheckOrUncheckAll, null);
		CheckOrUncheckCommand = new DelegateCommand(CheckOrUncheck, null);
		CheckAllCommand = new DelegateCommand(CheckAll, CanCheckAll);
		UncheckAllCommand = new DelegateCommand(UncheckAll, CanUncheckAll);
		ExcludeCommand = new DelegateCommand2<CleanupItem>(Exclude, null);
		OpenLocationCommand = new DelegateCommand2<CleanupItem>(OpenLocation, null);
		OpenRegEditCommand = new DelegateCommand2<CleanupItem>(OpenRegEdit, null);
		OpenPropertiesCommand = new DelegateCommand2<CleanupItem>(OpenProperties, null);
		LoadData();
	}

	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			if (title != value)
			{
				title = value;
				OnPropertyChanged(ResourceLookup.GetString(-107594062));
			}
		}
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

	public bool IsSaving
	{
		get
		{
			return isSaving;
		}
		set
		{
			if (isSaving != value)
			{
				isSaving = value;
				OnPropertyChanged(ResourceLookup.GetString(-107598121));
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

	public bool IsOrderBySizeVisible
	{
		get
		{
			return isOrderBySizeVisible;
		}
		set
		{
			if (isOrderBySizeVisible != value)
			{
				isOrderBySizeVisible = value;
				OnPropertyChanged(ResourceLookup.GetString(-107598062));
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
				ApplyOrder(value);
				OnPropertyChanged(ResourceLookup.GetString(-107598025));
			}
		}
	}

	public ObservableCollection<CleanupItem> ScanDataViewEntities
	{
		get
		{
			return scanDataViewEntities;
		}
		set
		{
			scanDataViewEntities = value;
		}
	}

	public DelegateCommand LoadDataWithLimitCommand { get; private set; }

	public DelegateCommand2<bool> CheckOrUncheckAllCommand
	{
		get
		{
			return checkOrUncheckAllCommand;
		}
		private set
		{
			checkOrUncheckAllCommand = value;
		}
	}

	public DelegateCommand CheckOrUncheckCommand { get; private set; }

	public DelegateCommand CheckAllCommand { get; private set; }

	public DelegateCommand UncheckAllCommand { get; private set; }

	public DelegateCommand2<CleanupItem> ExcludeCommand
	{
		get
		{
			return excludeCommand;
		}
		private set
		{
			excludeCommand = value;
		}
	}

	public DelegateCommand2<CleanupItem> OpenLocationCommand
	{
		get
		{
			return openLocationCommand;
		}
		private set
		{
			openLocationCommand = value;
		}
	}

	public DelegateCommand2<CleanupItem> OpenRegEditCommand
	{
		get
		{
			return openRegEditCommand;
		}
		private set
		{
			openRegEditCommand = value;
		}
	}

	public DelegateCommand2<CleanupItem> OpenPropertiesCommand
	{
		get
		{
			return openPropertiesCommand;
		}
		private set
		{
			openPropertiesCommand = value;
		}
	}

	/// <summary>
	/// While a scan or delete runs, closing is vetoed; a stop is requested only when not saving, so
	/// a save in progress is never interrupted, and the user must close again once work ends.
	/// </summary>
	public override void OnWindowClosing(object sender, CancelEventArgs e)
	{
		if (isScanning || isDeleting)
		{
			if (!IsSaving)
			{
				RequestStop();
			}
			e.Cancel = true;
		}
		else
		{
			// The worker may never have been created, hence the null check; it is disposed before
			// cancelling the shared source.
			scanWorker?.Dispose();
			CancellationSource.Cancel();
		}
	}
}
