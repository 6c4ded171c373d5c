using Mibetix.Common.Database.Entity;

/// <summary>
/// The drive cleaner's included locations: the files and folders that the user adds to its rules.
/// </summary>
public sealed class DefaultNamedView : NamedBase
{
	public DefaultNamedView() : base(string.Empty, StringLookup.Get(-1834248349))
	{
	}

	public List<DriveCleanerEntity> GetDriveCleanersIncluded() => ReadRows<DriveCleanerEntity>();

	public void AddDriveCleanerIncluded(List<DriveCleanerEntity> driveCleanerEntities) => InsertRows(driveCleanerEntities);

	public void DeleteDriveCleanersIncluded(IEnumerable<DriveCleanerEntity> driveCleanerEntities) => DeleteRows(driveCleanerEntities);
}
