using System.Text;

namespace Mibetix.Common.Database.Entity;

/// <summary>
/// Entity representing the result of a scanning task performed
/// for a given application.
/// </summary>
public sealed record ScanEntity : BaseEntity
{
	/// <summary>
	/// Temporary object related to the scanning process, used when first creating the database.
	/// </summary>
	private ResourceNames application;
	private bool          isHiddenMode;

	/// <summary>
	/// Taken in local time when the object is built, so Create and the default constructor stamp
	/// the moment of creation rather than the time a scan ran.
	/// </summary>
	private DateTime lastScanDate = DateTime.Now;

	private CleanerKind lastScanType;

	/// <summary>
	/// All counters start at 0. No factory sets LastDriveSpace, TotalResultFixedCount or
	/// TotalFreedDriveSpace, so those stay 0 until they are assigned through their properties.
	/// </summary>
	private long lastScanCount;
	private long lastResultCount;
	private long lastDriveSpace;
	private long lastResultFixedCount;
	private long lastFreedDriveSpace;
	private long totalResultFixedCount;
	private long totalFreedDriveSpace;

	/// <summary>
	/// Default constructor.
	/// </summary>
	public ScanEntity() {}

	/// <summary>
	/// Simple constructor.
	/// </summary>
	private ScanEntity(ResourceNames applicationType, bool isHiddenMode)
	{
		// LastScanType is left at the default CleanerKind value, and every counter stays 0.
		ApplicationType = applicationType;
		IsHiddenMode    = isHiddenMode;
	}

	/// <summary>
	/// Long constructor.
	/// </summary>
	private ScanEntity(ResourceNames applicationType, bool isHiddenMode, CleanerKind lastScanType)
	{
		ApplicationType = applicationType;
		IsHiddenMode    = isHiddenMode;
		LastScanType    = lastScanType;
	}

	/// <summary>
	/// Long constructor.
	/// </summary>
	private ScanEntity(ResourceNames applicationType, bool isHiddenMode, CleanerKind lastScanType, long lastScanCount, long lastResultCount)
	{
		// LastResultFixedCount and LastFreedDriveSpace stay 0 with this overload.
		ApplicationType = applicationType;
		IsHiddenMode    = isHiddenMode;
		LastScanType    = lastScanType;
		LastScanCount   = lastScanCount;
		LastResultCount = lastResultCount;
	}

	/// <summary>
	/// Long constructor.
	/// </summary>
	private ScanEntity(ResourceNames applicationType, bool isHiddenMode, CleanerKind lastScanType, long lastScanCount, long lastResultCount, long lastResultFixedCount, long lastFreedDriveSpace)
	{
		// Even the longest overload leaves LastDriveSpace and both running totals at 0.
		ApplicationType      = applicationType;
		IsHiddenMode         = isHiddenMode;
		LastScanType         = lastScanType;
		LastScanCount        = lastScanCount;
		LastResultCount      = lastResultCount;
		LastResultFixedCount = lastResultFixedCount;
		LastFreedDriveSpace  = lastFreedDriveSpace;
	}

	/// <summary>
	/// Copy constructor (dto).
	/// </summary>
	private ScanEntity(ScanEntity original) : base(original)
	{
		// Record 'with' expressions use this constructor. A new field must be copied here too, or
		// copies get its initial value instead. For lastScanDate that initial value would be the
		// current time, not the original's date.
		this.application          = original.application;
		this.isHiddenMode         = original.isHiddenMode;
		this.lastScanDate         = original.lastScanDate;
		this.lastScanType         = original.lastScanType;
		this.lastScanCount        = original.lastScanCount;
		this.lastResultCount      = original.lastResultCount;
		this.lastDriveSpace       = original.lastDriveSpace;
		this.lastResultFixedCount = original.lastResultFixedCount;
		this.lastFreedDriveSpace  = original.lastFreedDriveSpace;
		this.totalResultFixedCount = original.totalResultFixedCount;
		this.totalFreedDriveSpace  = original.totalFreedDriveSpace;
	}

	/// <summary>
	/// Type used for equality checking.
	/// </summary>
	protected override Type EqualityContract => typeof(ScanEntity);

	/// <summary>
	/// Application that was scanned during the operation.
	/// </summary>
	public ResourceNames ApplicationType
	{
		get => application;
		set => application = value;
	}

	/// <summary>
	/// Whether the operation was run in hidden mode.
	/// </summary>
	public bool IsHiddenMode
	{
		get => isHiddenMode;
		set => isHiddenMode = value;
	}

	/// <summary>
	/// Date of the last scan.
	/// </summary>
	public DateTime LastScanDate
	{
		get => lastScanDate;
		set => lastScanDate = value;
	}

	/// <summary>
	/// Type of the last scan performed.
	/// </summary>
	public CleanerKind LastScanType
	{
		get => lastScanType;
		set => lastScanType = value;
	}

	/// <summary>
	/// Number of elements scanned during the last scan.
	/// </summary>
	public long LastScanCount
	{
		get => lastScanCount;
		set => lastScanCount = value;
	}

	/// <summary>
	/// Number of elements found in the last scan.
	/// </summary>
	public long LastResultCount
	{
		get => lastResultCount;
		set => lastResultCount = value;
	}

	/// <summary>
	/// Number of bytes in total drive space during the last scan.
	/// </summary>
	public long LastDriveSpace
	{
		get => lastDriveSpace;
		set => lastDriveSpace = value;
	}

	/// <summary>
	/// Number of fixed items in the last scan.
	/// </summary>
	public long LastResultFixedCount
	{
		get => lastResultFixedCount;
		set => lastResultFixedCount = value;
	}

	/// <summary>
	/// Number of bytes released in the last scan.
	/// </summary>
	public long LastFreedDriveSpace
	{
		get => lastFreedDriveSpace;
		set => lastFreedDriveSpace = value;
	}

	/// <summary>
	/// Number of elements corrected for the given application.
	/// </summary>
	public long TotalResultFixedCount
	{
		get => totalResultFixedCount;
		set => totalResultFixedCount = value;
	}

	/// <summary>
	/// Number of bytes released for the given application.
	/// </summary>
	public long TotalFreedDriveSpace
	{
		get => totalFreedDriveSpace;
		set => totalFreedDriveSpace = value;
	}

	/// <summary>
	/// Factory method for completing all required properties when creating a database.
	/// </summary>
	public static ScanEntity Create(ResourceNames applicationType, bool isHiddenMode) =>
		new(applicationType, isHiddenMode);

    /// <summary>
    /// Factory method for completing all required properties when creating a database.
    /// </summary>
    public static ScanEntity Create(ResourceNames applicationType, bool isHiddenMode, CleanerKind lastScanType) =>
	    new(applicationType, isHiddenMode, lastScanType);

    /// <summary>
    /// Factory method for completing all required properties when creating a database.
    /// </summary>
    public static ScanEntity Create(ResourceNames applicationType, bool isHiddenMode, CleanerKind lastScanType, long lastScanCount, long lastResultCount) =>
	    new(applicationType, isHiddenMode, lastScanType, lastScanCount, lastResultCount);

    /// <summary>
    /// Factory method for completing all required properties when creating a database.
    /// </summary>
    public static ScanEntity Create(ResourceNames applicationType, bool isHiddenMode, CleanerKind lastScanType, long lastScanCount, long lastResultCount, long lastResultFixedCount, long lastFreedDriveSpace) =>
	    new(applicationType, isHiddenMode, lastScanType, lastScanCount, lastResultCount, lastResultFixedCount, lastFreedDriveSpace);

    /// <summary>
    /// Returns a string representation of the object.
    /// </summary>
    public override string ToString()
	{
		// Same layout as the record default, for example "ScanEntity { ApplicationType = ...,
		// IsHiddenMode = False, ... }", with any base members first.
		var builder = new StringBuilder("ScanEntity");
		builder.Append(" { ");

		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// Appends information about this instance to the string builder.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append("; ");
		}

		builder.Append($"{nameof(ApplicationType)} = {ApplicationType}");
		builder.Append($", {nameof(IsHiddenMode)} = {IsHiddenMode}");
		// The date uses the current culture's default format, so this text differs between
		// machines with different regional settings.
		builder.Append($", {nameof(LastScanDate)} = {LastScanDate}");
		builder.Append($", {nameof(LastScanType)} = {LastScanType}");
		builder.Append($", {nameof(LastScanCount)} = {LastScanCount}");
		builder.Append($", {nameof(LastResultCount)} = {LastResultCount}");
		builder.Append($", {nameof(LastDriveSpace)} = {LastDriveSpace}");
		builder.Append($", {nameof(LastResultFixedCount)} = {LastResultFixedCount}");
		builder.Append($", {nameof(LastFreedDriveSpace)} = {LastFreedDriveSpace}");
		builder.Append($", {nameof(TotalResultFixedCount)} = {TotalResultFixedCount}");
		builder.Append($", {nameof(TotalFreedDriveSpace)} = {TotalFreedDriveSpace}");

		// Always true, so ToString always adds a space before the closing brace.
		return true;
	}
}
