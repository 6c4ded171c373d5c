using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Database.Manager;
using Mibetix.Common.Scanner;
using Mibetix.Common.Wpf.Core.Language;

internal sealed partial class ComponentSelectionViewModel : CancelableViewModelBase
{
	/// <summary>
	/// Shared by every instance because it is static, so changes from one view model are seen by
	/// all.
	/// </summary>
	public static List<SystemManagerIncludedEntity> includedEntities = new List<SystemManagerIncludedEntity>();

	private bool isLoading;

	private long customCheckedCount;

	private bool hasAvailableCustomElements;

	private ObservableCollection<UninstallItemViewModel> customViewEntities;

	private readonly ICollectionView customView;

	private long intelligentCheckedCount;

	private bool hasAvailableIntelligentElements;

	private ObservableCollection<UninstallItemViewModel> intelligentViewEntities;

	private readonly ICollectionView intelligentView;

	private bool hasLimitedFunctionality;

	private bool isCustomSelected;

	private bool isIntelligentSelected;

	private readonly ParameterCommand<string> tabSelectedCommand;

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
				OnPropertyChanged(StringDecoder.Decode(1634456364));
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
				OnPropertyChanged(StringDecoder.Decode(1634463631));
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
				OnPropertyChanged(StringDecoder.Decode(1634463654));
			}
		}
	}

	public ObservableCollection<UninstallItemViewModel> CustomViewEntities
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
				OnPropertyChanged(StringDecoder.Decode(1634462598));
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
				OnPropertyChanged(StringDecoder.Decode(1634462628));
			}
		}
	}

	public ObservableCollection<UninstallItemViewModel> IntelligentViewEntities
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
				OnPropertyChanged(StringDecoder.Decode(1634452796));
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
				OnPropertyChanged(StringDecoder.Decode(1634463681));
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
				OnPropertyChanged(StringDecoder.Decode(1634462715));
			}
		}
	}

	public ParameterCommand<string> TabSelectedCommand => tabSelectedCommand;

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

	public ComponentSelectionViewModel(ViewModelContext context)
		: base(context)
	{
		// Functionality is limited when the license is restricted or does not pass validation;
		// both checks read the same AppState.LicenseEntity.
		HasLimitedFunctionality = LicenseChecker2.IsRestricted(AppState.LicenseEntity) || !LicenseChecker2.IsValid(AppState.LicenseEntity);
		IsLoading = true;
		HasAvailableCustomElements = false;
		CustomCheckedCount = 0L;
		// Each collection must exist before its default view is taken, since the view and its
		// CollectionChanged handler are bound to this instance; replacing it later through the
		// setter leaves the handler on the old collection.
		CustomViewEntities = new ObservableCollection<UninstallItemViewModel>();
		customView = CollectionViewSource.GetDefaultView(CustomViewEntities);
		customView.CollectionChanged += OnCustomViewChanged;
		IntelligentViewEntities = new ObservableCollection<UninstallItemViewModel>();
		intelligentView = CollectionViewSource.GetDefaultView(IntelligentViewEntities);
		intelligentView.CollectionChanged += OnIntelligentViewChanged;
		// Runs before the commands are created, so the initial tab and the Update calls cannot
		// depend on those commands yet.
		SelectTab(null);
		UpdateCustomState();
		UpdateIntelligentState();
		tabSelectedCommand = new ParameterCommand<string>(SelectTab);
		CheckOrUncheckCustomCommand = new RelayCommand(CheckOrUncheckCustom);
		CheckOrUncheckIntelligentCommand = new RelayCommand(CheckOrUncheckIntelligent);
		acceptCustomCommand = new RelayCommand(AcceptCustom, CanAcceptCustom);
		acceptIntelligentCommand = new RelayCommand(AcceptIntelligent, CanAcceptIntelligent);
		cancelCustomCommand = new RelayCommand(CancelCustom);
		cancelIntelligentCommand = new RelayCommand(CancelIntelligent);
		// Runs last so the views, handlers and commands are all wired before entities arrive.
		LoadEntities();
	}
}
