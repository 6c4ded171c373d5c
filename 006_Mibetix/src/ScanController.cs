using Mibetix.Common.Database.Entity;

public sealed partial class ScanController : ScanBase
{
	private readonly ResourceNames source;

	private readonly bool includeAll;

	private readonly ReportBuilder reportBuilder;

	public ScanController(ResourceNames a, bool m)
	{
		source = a;
		includeAll = m;
		Title = StringLookup.Get(-1834244999);
		Description = StringLookup.Get(-1834245089);
		// Initialize, CreateScan and Setup run in this order before reportBuilder is assigned, so
		// none of them may rely on reportBuilder.
		Initialize();
		CreateScan();
		Setup();
		reportBuilder = new ReportBuilder(a, m);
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
		cvp();
		bhs();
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
		var scan = ReadRows<ScanEntity>(nameof(ScanEntity)).FirstOrDefault(row => row.ApplicationType == source && row.IsHiddenMode == includeAll);
		if (scan is not null) return scan;
		InsertRows([ScanEntity.Create(source, includeAll)], nameof(ScanEntity));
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
		reportBuilder?.Dispose();
		base.Dispose();
	}
}
