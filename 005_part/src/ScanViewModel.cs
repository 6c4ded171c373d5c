using Mibetix.Common.Wpf.Core.Visual.Main;

using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Mibetix.Common.Database.Entity;
using Mibetix.Common.Database.Manager;
using Mibetix.Common.Functions;
using Mibetix.Common.Network;
using Mibetix.Common.Network.Core;
using Mibetix.Common.Wpf;
using Mibetix.Common.Wpf.Core.Language;

internal sealed partial class ScanViewModel : CancelableViewModelBase
{
	/// <summary>
	/// Fixed at construction; the target chooses which Application resource property supplies the
	/// title prefix.
	/// </summary>
	private readonly ScanTarget scanTarget;

	private readonly bool isAutomatic;

	private ItemEditor itemEditor;

	private string title;

	private bool isLoading;

	private long checkedCount;

	private long uncheckedCount;

	private long totalCount;

	private ObservableCollection<ScanCategoryNode> scanCategoryViewEntities;

	private readonly ICollectionView categoryView;

	private ParameterCommand<ScanCategoryNode> checkOrUncheckCommand;

	private ParameterCommand<ScanCategoryNode> showScanDataCommand;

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
				OnPropertyChanged(StringDecoder.Decode(1634456886));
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
				OnPropertyChanged(StringDecoder.Decode(1634453216));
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
				OnPropertyChanged(StringDecoder.Decode(1634453021));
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
				OnPropertyChanged(StringDecoder.Decode(1634407759));
			}
		}
	}

	public ObservableCollection<ScanCategoryNode> ScanCategoryViewEntities
	{
		get
		{
			return scanCategoryViewEntities;
		}
		set
		{
			scanCategoryViewEntities = value;
		}
	}

	public ParameterCommand<ScanCategoryNode> CheckOrUncheckCommand
	{
		get
		{
			return checkOrUncheckCommand;
		}
		private set
		{
			checkOrUncheckCommand = value;
		}
	}

	public ParameterCommand<ScanCategoryNode> ShowScanDataCommand
	{
		get
		{
			return showScanDataCommand;
		}
		private set
		{
			showScanDataCommand = value;
		}
	}

	public RelayCommand CheckAllCommand
	{
		get
		{
			return checkAllCommand;
		}
		private set
		{
			checkAllCommand = value;
		}
	}

	public RelayCommand UncheckAllCommand
	{
		get
		{
			return uncheckAllCommand;
		}
		private set
		{
			uncheckAllCommand = value;
		}
	}

	public ScanViewModel(ViewModelContext context, ScanTarget target, bool automatic)
		: base(context)
	{
		scanTarget = target;
		isAutomatic = automatic;
		// Starts as the plain scan-result text; a prefix is added only when
		// LicenseChecker.GetMode() returns 0.
		string @as = Mibetix.Common.Wpf.Core.Language.Scanner.ScanResult;
		if (LicenseChecker.GetMode() == 0)
		{
			// Looks up a public static property whose name matches the target enum name; when
			// there is none, by is null and the prefix is empty, so the title is just the
			// separator followed by the scan text.
			PropertyInfo by = typeof(Mibetix.Common.Wpf.Core.Language.Application).GetProperty(target.ToString(), BindingFlags.Static | BindingFlags.Public);
			// GetValue is given an argument, but for a static property that argument is ignored.
			@as = by?.GetValue(by.Name)?.ToString() + StringDecoder.Decode(1634408904) + @as;
		}
		Title = @as;
		// The context title is kept equal to this view's title.
		context.Title = @as;
		IsLoading = true;
		ScanCategoryViewEntities = new ObservableCollection<ScanCategoryNode>();
		categoryView = CollectionViewSource.GetDefaultView(ScanCategoryViewEntities);
		// Entries are grouped by a property of ScanCategoryNode, so that property must exist for
		// grouping to work.
		categoryView.GroupDescriptions.Add(new PropertyGroupDescription(StringDecoder.Decode(1634405963)));
		// Counts are computed while the collection is still empty, so all three start at their
		// empty-state values until LoadCategories fills it.
		UpdateCounts();
		CheckOrUncheckCommand = new ParameterCommand<ScanCategoryNode>(CheckOrUncheck);
		ShowScanDataCommand = new ParameterCommand<ScanCategoryNode>(ShowScanData);
		CheckAllCommand = new RelayCommand(CheckAll, CanCheckAll);
		UncheckAllCommand = new RelayCommand(UncheckAll, CanUncheckAll);
		// Called last so the grouping, counts and commands are ready before categories are added.
		LoadCategories();
	}
}
