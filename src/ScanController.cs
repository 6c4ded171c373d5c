using Mibetix.Common.Wpf.View.Configuration.View.DriveCleaner.Entity;
using Mibetix.Common.Database.Entity;

public sealed partial class ScanController : ScanBase
{
	private readonly ResourceNames source;

	private readonly bool isHiddenMode;

	private readonly ReportBuilder reportBuilder;

	public ScanController(ResourceNames tool, bool hiddenMode)
	{
		source = tool;
		isHiddenMode = hiddenMode;
		Title = StringLookup.Get(-1834244999);
		Description = StringLookup.Get(-1834245089);
		// Initialize, CreateScan and Setup run in this order before reportBuilder is assigned, so
		// none of them may rely on reportBuilder.
		Initialize();
		CreateScan();
		Setup();
		reportBuilder = new ReportBuilder(tool, hiddenMode);
	}
}

/// <summary>
/// The scan record and the findings of one tool, in the program's database, and its backup store.
/// </summary>
public sealed partial class ScanController
{
	/// <summary>
	/// Opens the database.
	/// </summary>
	private void Initialize()
	{
		CreateDatabaseFolder();
		OpenConnection();
	}

	private void Setup()
	{
		CreateTable(nameof(ScanEntity));
		CreateTable(nameof(ScanDataEntity));
	}

	/// <summary>
	/// The tool's scan record, made and stored the first time.
	/// </summary>
	public ScanEntity CreateScan()
	{
		CreateTable(nameof(ScanEntity));
		var scan = ReadRows<ScanEntity>(nameof(ScanEntity)).FirstOrDefault(row => row.ApplicationType == source && row.IsHiddenMode == isHiddenMode);
		if (scan is not null) return scan;
		InsertRows([ScanEntity.Create(source, isHiddenMode)], nameof(ScanEntity));
		return CreateScan();
	}

	public void SaveScan(ScanEntity scan) => UpdateRow(scan.RowId, scan, nameof(ScanEntity));

	public List<ScanDataEntity> GetFindings(ScanEntity scan) =>
		ReadRows<ScanDataEntity>(nameof(ScanDataEntity)).Where(row => row.ScanRowId == scan.RowId).ToList();

	/// <summary>
	/// The findings of a new scan take the place of the scan's earlier ones.
	/// </summary>
	public void ReplaceFindings(ScanEntity scan, IEnumerable<ScanDataEntity> findings)
	{
		RemoveFindings(GetFindings(scan));
		foreach (var chunk in findings.Select(finding => finding with { ScanRowId = scan.RowId }).Chunk(MaxParameters))
		{
			InsertRows(chunk, nameof(ScanDataEntity));
		}
	}

	public void CheckFindings(IEnumerable<ScanDataEntity> findings, bool isChecked)
	{
		foreach (var finding in findings)
		{
			UpdateRow(finding.RowId, finding with { IsChecked = isChecked }, nameof(ScanDataEntity));
		}
	}

	public void RemoveFindings(IEnumerable<ScanDataEntity> findings) => DeleteRows(findings, nameof(ScanDataEntity));

	public ReportBuilder Backups => reportBuilder;

	public override void Dispose()
	{
		run?.Dispose();
		reportBuilder?.Dispose();
		base.Dispose();
	}
}

/// <summary>
/// What the categories dialog and the results window do with the findings.
/// </summary>
public sealed partial class ScanController
{
	/// <summary>
	/// The findings grouped by the rule that found them, a category each: named after the drive
	/// cleaner's rule with that Id, else after the kind of its findings; the System Manager's are
	/// grouped and named by the kind of entry that found them.
	/// </summary>
	public List<ScanCategoryItem> GetCategories() =>
		GetFindings(CreateScan()).GroupBy(finding => finding.ItemId).Select(group =>
		{
			var rule = DriveCleanerQueries.Entities.Append(DriveCleanerQueries.Included).FirstOrDefault(entity => entity.Id == group.Key);
			string kind = source == ResourceNames.SystemManager ? ((SystemManagerAction)group.Key).ToString() : group.First().SystemObjectType.ToString();
			string name = rule?.ToDriveCleanerViewEntity().Element ?? kind;
			return new ScanCategoryItem
			{
				Element = name,
				Section = rule?.Section ?? kind,
				PathStyle = rule?.PathStyle ?? string.Empty,
				TotalCount = group.Count(),
				TotalChecked = group.Count(finding => finding.IsChecked),
				FormattedSize = SizeFormatter.Format(group.Sum(finding => finding.Size), 1),
				IsChecked = group.Any(finding => finding.IsChecked),
				ScanCategoryEntity = CleanupRule.Create(group.Key, name, rule?.PathStyle ?? string.Empty, rule?.Section ?? kind, source, isHiddenMode)
			};
		}).ToList();

	/// <summary>
	/// The findings of one category.
	/// </summary>
	public List<ScanDataEntity> GetFindings(int itemId) => GetFindings(CreateScan()).Where(finding => finding.ItemId == itemId).ToList();

	/// <summary>
	/// Checks or unchecks the findings of one category, or of all with none given.
	/// </summary>
	public void CheckCategory(int? itemId, bool isChecked) =>
		CheckFindings(GetFindings(CreateScan()).Where(finding => itemId is null || finding.ItemId == itemId), isChecked);

	/// <summary>
	/// A row of the results window: the finding's path, or its registry key and value.
	/// </summary>
	public static ScanResultItem ToResultItem(ScanDataEntity finding) => new()
	{
		IsChecked = finding.IsChecked,
		Element = finding.SystemObjectType is SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue
			? RegistryPathFormatter.FromId(finding.RegistryHive) + "\\" + finding.RegistryKey +
			  (finding.SystemObjectType == SystemObjectKind.RegistryValue ? "\\" + finding.RegistryValue : string.Empty)
			: finding.FullPath,
		FormattedSize = SizeFormatter.Format(finding.Size, 1),
		ScanDataEntity = finding
	};

	/// <summary>
	/// Excludes the findings' files, folders, keys or values from every later scan and drops the
	/// findings. False, with nothing changed, when the exclusions are past the limit of one store;
	/// a finding of another kind has nothing to exclude and stays.
	/// </summary>
	public bool Exclude(IReadOnlyCollection<ScanDataEntity> findings)
	{
		using var options = new OptionsPage();
		if (options.HasExcludedLimit(findings.Count)) return false;
		var excludable = findings.Where(finding => finding.SystemObjectType is SystemObjectKind.File or SystemObjectKind.Directory or SystemObjectKind.RegistryKey or SystemObjectKind.RegistryValue).ToList();
		options.AddOrUpdate(excludable.Select(finding => new ExcludedEntity
		{
			SystemObjectType = finding.SystemObjectType,
			FullPath = finding.FullPath,
			RegistryHive = finding.RegistryHive,
			RegistryKey = finding.RegistryKey,
			RegistryValue = finding.RegistryValue,
			RegistryView = finding.RegistryView
		}).ToList());
		RemoveFindings(excludable);
		return true;
	}
}

/// <summary>
/// A controller that also runs the tool's scan and repair, for the maintenance page.
/// </summary>
public sealed partial class ScanController
{
	private readonly ScanProcessor? run;

	private EventHandler? repairCompleted;

	/// <summary>
	/// A task run scans with the drive cleaner's rules ticked for scheduled runs.
	/// </summary>
	public ScanController(ResourceNames tool, bool hiddenMode, bool taskRun) : this(tool, hiddenMode) =>
		run = tool == ResourceNames.DriveCleaner ? new DiskCleanerScan(new ScanHost(tool, hiddenMode), hiddenMode, taskRun) : new ScanProcessor(new ScanHost(tool, hiddenMode), tool, hiddenMode);

	/// <summary>
	/// Raised when a scan run by Scan completes.
	/// </summary>
	public event EventHandler? ScanCompleted;

	/// <summary>
	/// Subscribes to the completion of a repair.
	/// </summary>
	public void SubscribeRepairCompleted(EventHandler handler) => repairCompleted += handler;

	/// <summary>
	/// The findings of the tool's scan.
	/// </summary>
	public List<ScanDataEntity> Findings => GetFindings(CreateScan());

	public void Scan(CleanerKind scanType, CancellationToken cancellationToken)
	{
		run!.StartScan(scanType, cancellationToken);
		ScanCompleted?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Repairs the checked findings.
	/// </summary>
	public void Repair()
	{
		run!.Repair(CancellationToken.None);
		repairCompleted?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// The tool's scan record.
	/// </summary>
	public ScanEntity GetScan(object _) => CreateScan();
}
