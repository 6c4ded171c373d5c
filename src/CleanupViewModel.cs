/*
 * Backs a window that lists one cleaner's scan findings and lets the user tick, untick, exclude or
 * open them. The constructor builds an observable row collection and a sorted default view over
 * it. LoadData then fetches findings on a worker thread from a lazily created ScanController and,
 * in an Invoke callback, refills both the entity list and the rows. Each add or remove raises the
 * view's CollectionChanged, which recounts ticked and unticked rows. Tick changes raise nothing,
 * so each check command recounts by itself and passes the new state to the worker. Loading,
 * closing and RequestStop all use the same shutdownSource token.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;

internal sealed partial class CleanupViewModel : ClosableViewModel
{
	/// <summary>
	/// Chooses the kind of ScanController that is created, and whether size ordering is offered.
	/// </summary>
	private readonly ResourceNames cleanerKind;

	/// <summary>
	/// Handed to ScanController when the worker is first created.
	/// </summary>
	private readonly bool isAutomatic;

	/// <summary>
	/// Stays null until the first load creates it on the task thread. Later loads reuse it. The
	/// check and exclude commands skip the worker while it is null.
	/// </summary>
	private ScanController? scanWorker = null;

	/// <summary>
	/// Passed to GetFindings on every load.
	/// </summary>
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

	private ObservableCollection<ScanResultItem> scanDataViewEntities;

	/// <summary>
	/// The default view over ScanDataViewEntities. Sorting is applied to it, and its
	/// CollectionChanged event drives the counts.
	/// </summary>
	private readonly ICollectionView scanDataView;

	/// <summary>
	/// Holds the same findings as the rows, in load order, and is the list CheckOrUncheckAll hands
	/// to the worker. Exclude removes from both lists to keep them matched.
	/// </summary>
	private readonly List<ScanDataEntity> scanDataEntities;

	private RelayCommand<bool> checkOrUncheckAllCommand;

	private RelayCommand<ScanResultItem> excludeCommand;

	private RelayCommand<ScanResultItem> openLocationCommand;

	private RelayCommand<ScanResultItem> openRegEditCommand;

	private RelayCommand<ScanResultItem> openPropertiesCommand;

	/// <summary>
	/// Order matters: counts and flags are reset, the view is hooked before the sort default is
	/// applied, and LoadData runs last so items meet a configured view.
	/// </summary>
	public CleanupViewModel(BaseWindow appContext, ResourceNames kind, bool automatic, int limit, string title)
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
		IsOrderBySizeVisible = kind == ResourceNames.DriveCleaner;
		ScanDataViewEntities = new ObservableCollection<ScanResultItem>();
		scanDataView = CollectionViewSource.GetDefaultView(ScanDataViewEntities);
		scanDataView.CollectionChanged += OnScanDataCollectionChanged;
		scanDataEntities = new List<ScanDataEntity>();
		// The field starts null, so this assignment always triggers ApplyOrder.
		OrderBySelected = App.Widgets.SortOrder.ElementAscending;
		LoadDataWithLimitCommand = new RelayCommand(LoadDataWithLimit, CanLoadDataWithLimit);
		CheckOrUncheckAllCommand = new RelayCommand<bool>(CheckOrUncheckAll, null);
		CheckOrUncheckCommand = new RelayCommand(CheckOrUncheck, null);
		CheckAllCommand = new RelayCommand(CheckAll, CanCheckAll);
		UncheckAllCommand = new RelayCommand(UncheckAll, CanUncheckAll);
		ExcludeCommand = new RelayCommand<ScanResultItem>(Exclude, null);
		OpenLocationCommand = new RelayCommand<ScanResultItem>(OpenLocation, null);
		OpenRegEditCommand = new RelayCommand<ScanResultItem>(OpenRegEdit, null);
		OpenPropertiesCommand = new RelayCommand<ScanResultItem>(OpenProperties, null);
		LoadData();
	}

	/// <summary>
	/// Like the other notifying properties here, it raises PropertyChanged only when the value
	/// differs, with the property name supplied by ResourceLookup.
	/// </summary>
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
				// The view is reordered before PropertyChanged fires, so listeners already see the
				// sorted rows.
				ApplyOrder(value);
				OnPropertyChanged(ResourceLookup.GetString(-107598025));
			}
		}
	}

	public ObservableCollection<ScanResultItem> ScanDataViewEntities
	{
		get
		{
			return scanDataViewEntities;
		}
		// Raises no change notification. scanDataView and the count hook stay bound to the
		// collection assigned in the constructor, not to a later one.
		set
		{
			scanDataViewEntities = value;
		}
	}

	public RelayCommand LoadDataWithLimitCommand { get; private set; }

	public RelayCommand<bool> CheckOrUncheckAllCommand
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

	public RelayCommand CheckOrUncheckCommand { get; private set; }

	public RelayCommand CheckAllCommand { get; private set; }

	public RelayCommand UncheckAllCommand { get; private set; }

	public RelayCommand<ScanResultItem> ExcludeCommand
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

	public RelayCommand<ScanResultItem> OpenLocationCommand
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

	public RelayCommand<ScanResultItem> OpenRegEditCommand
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

	public RelayCommand<ScanResultItem> OpenPropertiesCommand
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
			shutdownSource.Cancel();
		}
	}

	/// <summary>
	/// Loads the findings of the category (itemLimit is its Id) of the tool's scan.
	/// </summary>
	private void LoadData()
	{
		IsLoading = true;
		// The token is taken before the task starts, so a cancel reaches both Task.Run and the
		// check after GetFindings. If it is already cancelled, the task never runs and IsLoading
		// stays true.
		CancellationToken token = shutdownSource.Token;
		Task.Run(() =>
		{
			// Created on first use on the task thread; later loads reuse the same worker.
			scanWorker ??= new ScanController(cleanerKind, isAutomatic);
			List<ScanDataEntity> findings = scanWorker.GetFindings(itemLimit);
			// Findings that arrive after a cancel are dropped and never shown, and IsLoading then
			// stays true.
			if (token.IsCancellationRequested)
			{
				return;
			}
			// The entity list and the rows are changed in the Invoke callback, not on the task
			// thread.
			Invoke(() =>
			{
				scanDataEntities.Clear();
				scanDataEntities.AddRange(findings);
				// Clear raises a reset and each Add raises a further CollectionChanged, so the
				// counts are recomputed per row. Three findings give four recounts, ending at
				// TotalCount 3.
				ScanDataViewEntities.Clear();
				foreach (ScanDataEntity finding in findings)
				{
					ScanDataViewEntities.Add(ScanController.ToResultItem(finding));
				}
				IsLoading = false;
			});
		}, token);
	}

	private void OnScanDataCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		UpdateCounts();
	}

	/// <summary>
	/// Example: 5 rows with 2 ticked give TotalCount 5, CheckedCount 2, UncheckedCount 3 and
	/// HasAvailableElements true. An empty list gives zeros and false.
	/// </summary>
	private void UpdateCounts()
	{
		TotalCount = ScanDataViewEntities.Count;
		CheckedCount = ScanDataViewEntities.Count(item => item.IsChecked);
		UncheckedCount = TotalCount - CheckedCount;
		HasAvailableElements = TotalCount > 0;
	}

	private void ApplyOrder(object order)
	{
		ScanResultsViewModel.ApplyOrder(scanDataView, order);
	}

	/// <summary>
	/// Reloading is disabled while a load is running or while functionality is limited.
	/// </summary>
	private bool CanLoadDataWithLimit(object parameter)
	{
		return !IsLoading && !HasLimitedFunctionality;
	}

	private void LoadDataWithLimit(object parameter)
	{
		LoadData();
	}

	/// <summary>
	/// Setting IsChecked on a row raises no CollectionChanged, hence the explicit UpdateCounts. The
	/// worker receives the entity list, not the rows, so both must hold the same findings.
	/// </summary>
	private void CheckOrUncheckAll(bool isChecked)
	{
		foreach (ScanResultItem item in ScanDataViewEntities)
		{
			item.IsChecked = isChecked;
		}
		scanWorker?.CheckFindings(scanDataEntities, isChecked);
		UpdateCounts();
	}

	/// <summary>
	/// The row's tick, already changed by its check box, is stored.
	/// </summary>
	private void CheckOrUncheck(object parameter)
	{
		if (parameter is ScanResultItem item)
		{
			// Passes a one-element collection holding just this row's entity, with the row's
			// current tick.
			scanWorker?.CheckFindings([item.ScanDataEntity], item.IsChecked);
			UpdateCounts();
		}
	}

	/// <summary>
	/// Check all is enabled only while some row is unticked; uncheck all only while some row is
	/// ticked.
	/// </summary>
	private bool CanCheckAll(object parameter)
	{
		return UncheckedCount > 0;
	}

	private bool CanUncheckAll(object parameter)
	{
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

	/// <summary>
	/// Leaves the row's file, folder, key or value out of every later scan.
	/// </summary>
	private void Exclude(ScanResultItem item)
	{
		// Without a row or a worker, nothing is excluded.
		if (item == null || scanWorker == null)
		{
			return;
		}
		// A false return from the worker keeps the row in both lists and shows the limit dialog
		// instead.
		if (!scanWorker.Exclude([item.ScanDataEntity]))
		{
			ScanUi.ConfirmDialog.Display(Owner, Mibetix.Common.Wpf.Core.Language.Confirmation.ExclusionLimitReached);
			return;
		}
		scanDataEntities.Remove(item.ScanDataEntity);
		// Removing the row fires CollectionChanged, which updates the counts.
		ScanDataViewEntities.Remove(item);
	}

	private void OpenLocation(ScanResultItem item)
	{
		if (item != null)
		{
			ProcessLauncher.OpenLocation(item.ScanDataEntity.FullPath);
		}
	}

	private void OpenRegEdit(ScanResultItem item)
	{
		if (item != null)
		{
			// The registry path is the hive name from RegistryPathFormatter, then a backslash,
			// then the key.
			ProcessLauncher.OpenRegistryEditor(RegistryPathFormatter.FromId(item.ScanDataEntity.RegistryHive) + "\\" + item.ScanDataEntity.RegistryKey);
		}
	}

	private void OpenProperties(ScanResultItem item)
	{
		if (item != null)
		{
			ProcessLauncher.ShowProperties(item.ScanDataEntity.FullPath);
		}
	}

	/// <summary>
	/// Stops the running load.
	/// </summary>
	private void RequestStop()
	{
		// Cancels the same source that LoadData and closing use, so a load in flight drops its
		// results.
		shutdownSource.Cancel();
	}
}
