/*
 * Backs a dialog with two tabs of installed programs that the user ticks for removal. The
 * constructor sets the initial state, creates both row collections and their default views, wires
 * the commands, and then starts LoadEntities. LoadEntities scans on a worker task and fills both
 * collections through Invoke. Each add fires the view's CollectionChanged, which recounts that
 * tab's ticked and total rows, and those counts gate the Accept commands. Accept turns the ticked
 * rows into the static includedEntities list and sets the owner's DialogResult to true; Cancel
 * sets it to false.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Wpf.Core.Language;
using AppState = LicenseContext;

internal sealed partial class ComponentSelectionViewModel : CancelableViewModelBase
{
	/// <summary>
	/// Shared by every instance and replaced as a whole by each Accept, so after the dialog it
	/// holds the entries from the last accept; a cancel leaves it unchanged.
	/// </summary>
	public static List<SystemManagerIncludedEntity> includedEntities = new List<SystemManagerIncludedEntity>();

	private bool isLoading;

	/// <summary>
	/// Holds an int from Enumerable.Count, widened to long.
	/// </summary>
	private long customCheckedCount;

	private bool hasAvailableCustomElements;

	/// <summary>
	/// customView is taken from the collection assigned in the constructor, so a later assignment
	/// here would not be tracked by that view, and the setter raises no change notice.
	/// </summary>
	private ObservableCollection<InstalledAppItem> customViewEntities;

	/// <summary>
	/// Its CollectionChanged handler recounts the Custom tab whenever rows are added or removed.
	/// </summary>
	private readonly ICollectionView customView;

	private long intelligentCheckedCount;

	private bool hasAvailableIntelligentElements;

	private ObservableCollection<InstalledAppItem> intelligentViewEntities;

	private readonly ICollectionView intelligentView;

	private bool hasLimitedFunctionality;

	private bool isCustomSelected;

	private bool isIntelligentSelected;

	private readonly RelayCommand<string> tabSelectedCommand;

	/// <summary>
	/// Like the other notifying setters here, this one raises PropertyChanged only when the value
	/// actually changes, under a name that StringLookup supplies.
	/// </summary>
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
				OnPropertyChanged(StringLookup.Get(1634456364));
			}
		}
	}

	public long CustomCheckedCount
	{
		get
		{
			return customCheckedCount;
		}
		set
		{
			if (customCheckedCount != value)
			{
				customCheckedCount = value;
				OnPropertyChanged(StringLookup.Get(1634463631));
			}
		}
	}

	public bool HasAvailableCustomElements
	{
		get
		{
			return hasAvailableCustomElements;
		}
		set
		{
			if (hasAvailableCustomElements != value)
			{
				hasAvailableCustomElements = value;
				OnPropertyChanged(StringLookup.Get(1634463654));
			}
		}
	}

	public ObservableCollection<InstalledAppItem> CustomViewEntities
	{
		get
		{
			return customViewEntities;
		}
		set
		{
			customViewEntities = value;
		}
	}

	public long IntelligentCheckedCount
	{
		get
		{
			return intelligentCheckedCount;
		}
		set
		{
			if (intelligentCheckedCount != value)
			{
				intelligentCheckedCount = value;
				OnPropertyChanged(StringLookup.Get(1634462598));
			}
		}
	}

	public bool HasAvailableIntelligentElements
	{
		get
		{
			return hasAvailableIntelligentElements;
		}
		set
		{
			if (hasAvailableIntelligentElements != value)
			{
				hasAvailableIntelligentElements = value;
				OnPropertyChanged(StringLookup.Get(1634462628));
			}
		}
	}

	public ObservableCollection<InstalledAppItem> IntelligentViewEntities
	{
		get
		{
			return intelligentViewEntities;
		}
		set
		{
			intelligentViewEntities = value;
		}
	}

	/// <summary>
	/// Set once in the constructor from the license; when true, AcceptIntelligent produces an empty
	/// list.
	/// </summary>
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
				OnPropertyChanged(StringLookup.Get(1634452796));
			}
		}
	}

	public bool IsCustomSelected
	{
		get
		{
			return isCustomSelected;
		}
		set
		{
			if (isCustomSelected != value)
			{
				isCustomSelected = value;
				OnPropertyChanged(StringLookup.Get(1634463681));
			}
		}
	}

	public bool IsIntelligentSelected
	{
		get
		{
			return isIntelligentSelected;
		}
		set
		{
			if (isIntelligentSelected != value)
			{
				isIntelligentSelected = value;
				OnPropertyChanged(StringLookup.Get(1634462715));
			}
		}
	}

	public RelayCommand<string> TabSelectedCommand => tabSelectedCommand;

	public RelayCommand CheckOrUncheckCustomCommand
	{
		get
		{
			return checkOrUncheckCustomCommand;
		}
		private set
		{
			checkOrUncheckCustomCommand = value;
		}
	}

	public RelayCommand CheckOrUncheckIntelligentCommand
	{
		get
		{
			return checkOrUncheckIntelligentCommand;
		}
		private set
		{
			checkOrUncheckIntelligentCommand = value;
		}
	}

	public RelayCommand AcceptCustomCommand => acceptCustomCommand;

	public RelayCommand AcceptIntelligentCommand => acceptIntelligentCommand;

	public RelayCommand CancelCustomCommand => cancelCustomCommand;

	public RelayCommand CancelIntelligentCommand => cancelIntelligentCommand;

	public ComponentSelectionViewModel(BaseWindow context)
		: base(context)
	{
		// Limited when the license entity is reported as restricted or as not valid; either test
		// alone is enough.
		HasLimitedFunctionality = LicenseChecker2.IsRestricted(AppState.LicenseEntity) || !LicenseChecker2.IsValid(AppState.LicenseEntity);
		// This stays true until the UI-thread part of LoadEntities has added every row.
		IsLoading = true;
		HasAvailableCustomElements = false;
		CustomCheckedCount = 0L;
		CustomViewEntities = new ObservableCollection<InstalledAppItem>();
		// GetDefaultView returns the view for this exact collection instance. The handler is
		// subscribed before LoadEntities adds rows, so every Add updates the counts.
		customView = CollectionViewSource.GetDefaultView(CustomViewEntities);
		customView.CollectionChanged += OnCustomViewChanged;
		IntelligentViewEntities = new ObservableCollection<InstalledAppItem>();
		intelligentView = CollectionViewSource.GetDefaultView(IntelligentViewEntities);
		intelligentView.CollectionChanged += OnIntelligentViewChanged;
		// Passing null selects the Custom tab, because null is not "Intelligent".
		SelectTab(null);
		// These run on empty collections, so they give counts of 0 and false availability.
		UpdateCustomState();
		UpdateIntelligentState();
		tabSelectedCommand = new RelayCommand<string>(SelectTab);
		CheckOrUncheckCustomCommand = new RelayCommand(CheckOrUncheckCustom);
		CheckOrUncheckIntelligentCommand = new RelayCommand(CheckOrUncheckIntelligent);
		// Accept is enabled only while CanAcceptCustom finds at least one ticked row.
		acceptCustomCommand = new RelayCommand(AcceptCustom, CanAcceptCustom);
		acceptIntelligentCommand = new RelayCommand(AcceptIntelligent, CanAcceptIntelligent);
		cancelCustomCommand = new RelayCommand(CancelCustom);
		cancelIntelligentCommand = new RelayCommand(CancelIntelligent);
		// Called last, so that the handlers and commands already exist when rows arrive.
		LoadEntities();
	}
}

/// <summary>
/// The uninstall selection: the installed programs and packages on the Custom tab, the bloatware
/// among them on the Intelligent tab; accepting gives the ticked rows as Uninstall entries.
/// </summary>
internal sealed partial class ComponentSelectionViewModel
{
	private RelayCommand checkOrUncheckCustomCommand;

	private RelayCommand checkOrUncheckIntelligentCommand;

	private readonly RelayCommand acceptCustomCommand;

	private readonly RelayCommand acceptIntelligentCommand;

	private readonly RelayCommand cancelCustomCommand;

	private readonly RelayCommand cancelIntelligentCommand;

	/// <summary>
	/// Shows the tab named "Intelligent", else the Custom tab.
	/// </summary>
	private void SelectTab(string tab)
	{
		// For example, "Intelligent" selects only that tab, while null or "Custom" selects only
		// Custom. The two flags are always opposites.
		IsIntelligentSelected = tab == "Intelligent";
		IsCustomSelected = !IsIntelligentSelected;
	}

	private void UpdateCustomState()
	{
		// Both values are recomputed from the current rows rather than adjusted step by step.
		CustomCheckedCount = CustomViewEntities.Count(entity => entity.IsChecked);
		HasAvailableCustomElements = CustomViewEntities.Count > 0;
	}

	private void UpdateIntelligentState()
	{
		IntelligentCheckedCount = IntelligentViewEntities.Count(entity => entity.IsChecked);
		HasAvailableIntelligentElements = IntelligentViewEntities.Count > 0;
	}

	/// <summary>
	/// CollectionChanged fires for adds and removals but not when a row's IsChecked changes, which
	/// is why the check commands call the update themselves.
	/// </summary>
	private void OnCustomViewChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => UpdateCustomState();

	private void OnIntelligentViewChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => UpdateIntelligentState();

	private void CheckOrUncheckCustom(object row) => CheckOrUncheck(CustomViewEntities, row, UpdateCustomState);

	private void CheckOrUncheckIntelligent(object row) => CheckOrUncheck(IntelligentViewEntities, row, UpdateIntelligentState);

	/// <summary>
	/// A row: its box has changed, so the rows are counted again. No row: ticks every row, or
	/// unticks every row when all are ticked.
	/// </summary>
	private static void CheckOrUncheck(ObservableCollection<InstalledAppItem> rows, object row, Action update)
	{
		if (row is null)
		{
			// All returns true for an empty list, so an empty list gives false and nothing is set.
			// For example, with 2 of 3 rows ticked, all 3 become ticked; with 3 of 3 ticked, all
			// become unticked.
			bool isChecked = !rows.All(entity => entity.IsChecked);
			foreach (var entity in rows) entity.IsChecked = isChecked;
		}

		update();
	}

	/// <summary>
	/// Reads the cached count, so the command is enabled only after UpdateCustomState has run.
	/// </summary>
	private bool CanAcceptCustom(object parameter) => CustomCheckedCount > 0;

	private bool CanAcceptIntelligent(object parameter) => IntelligentCheckedCount > 0;

	private void AcceptCustom(object parameter) => Accept(CustomViewEntities, true);

	/// <summary>
	/// With limited functionality the Intelligent tab adds nothing.
	/// </summary>
	private void AcceptIntelligent(object parameter) => Accept(HasLimitedFunctionality ? [] : IntelligentViewEntities, false);

	/// <summary>
	/// The ticked rows become the Uninstall entries, manual when picked on the Custom tab.
	/// </summary>
	private void Accept(IEnumerable<InstalledAppItem> rows, bool isManual)
	{
		// Each entry is keyed by SystemScanner.Identity of the row's program, the same key
		// CreateRow looks up in the included set.
		includedEntities = rows.Where(row => row.IsChecked)
			.Select(row => SystemManagerIncludedEntity.CreateUninstall(row.Name, row.Detail, SystemScanner.Identity(row.UninstallEntity), isManual)).ToList();
		// This is set only after includedEntities has been replaced.
		Owner.DialogResult = true;
	}

	/// <summary>
	/// Leaves includedEntities untouched.
	/// </summary>
	private void CancelCustom(object parameter) => Owner.DialogResult = false;

	private void CancelIntelligent(object parameter) => Owner.DialogResult = false;

	/// <summary>
	/// Reads the installed programs off the UI thread, then lists them, by name, with the bloatware
	/// also on the Intelligent tab; the included ones start ticked.
	/// </summary>
	private void LoadEntities() => Task.Run(() =>
	{
		// The token passed to Task.Run only prevents the work from starting if it is cancelled
		// before then. The scanner is disposed when this lambda ends.
		using var scanner = new SystemScanner();
		var programs = SystemScanner.GetInstalledPrograms();
		var bloatware = scanner.GetBloatware(programs);
		// Only Uninstall entries count, and their Data strings form the set that decides which
		// rows start ticked.
		var included = scanner.GetIncluded().Where(entity => entity.SystemManagerType == SystemManagerAction.Uninstall).Select(entity => entity.Data).ToHashSet();
		Invoke(() =>
		{
			// The sort is culture-aware and ignores case, so "adobe" and "Adobe" sort next to each
			// other.
			foreach (var program in programs.OrderBy(program => program.Name, StringComparer.CurrentCultureIgnoreCase))
			{
				// Only Package-source programs can be bloatware; they are matched by
				// PackageFamilyName wrapped in a PackageIdentifier.
				bool isBloatware = program.UninstallType == UninstallSource.Package && bloatware.Contains(new PackageIdentifier { PackageId = program.PackageFamilyName });
				CustomViewEntities.Add(CreateRow(program, isBloatware, included));
				// CreateRow is called a second time, so the Intelligent row is a separate object.
				// Ticking it does not tick the matching Custom row. For example, 3 programs with 1
				// bloatware package give 3 Custom rows and 1 Intelligent row.
				if (isBloatware) IntelligentViewEntities.Add(CreateRow(program, isBloatware, included));
			}

			// The loading flag is cleared only after both collections are filled.
			IsLoading = false;
		});
	}, shutdownSource.Token);

	/// <summary>
	/// Detail is trimmed, so a blank publisher with version "1.2" gives "1.2", and both blank give
	/// "".
	/// </summary>
	private static InstalledAppItem CreateRow(DialogArgs program, bool isBloatware, HashSet<string> included) => new()
	{
		Name = program.Name,
		Detail = $"{program.Publisher} {program.Version}".Trim(),
		FormattedSize = SizeFormatter.Format(program.Size, 1),
		IsBloatware = isBloatware,
		IsChecked = included.Contains(SystemScanner.Identity(program)),
		UninstallEntity = program
	};
}
