public static class LinqCaches
{
	/// <summary>
	/// Shared mutable lists with no locking; code touching them from more than one thread must
	/// synchronise on its own.
	/// </summary>
	public static readonly List<ApplicationInfo> Scanners = new List<ApplicationInfo>();

	public static readonly List<DriveSnapshot> Records = new List<DriveSnapshot>();

	/// <summary>
	/// One group a scanner.
	/// </summary>
	public static IEnumerable<GroupSummary> GetEntities() => Scanners.Select(scanner => new GroupSummary(scanner)).ToList();
}
