namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// These are labels for repair tasks, loaded once when the type is first initialized. The property
/// names also exist as members of Utilities, but that class holds different keys and texts.
/// </summary>
public static class SystemRepair
{
	public static string ComponentRepository { get; set; } = ResourceLookup.GetString(2041969954);

	public static string DefragmentDrive { get; set; } = ResourceLookup.GetString(2041969987);

	public static string EnvironmentVariables { get; set; } = ResourceLookup.GetString(2041970018);

	public static string FileSystem { get; set; } = ResourceLookup.GetString(2041970045);

	/// <summary>
	/// This key lies far from the others in this class. A wrong key shows another entry's text
	/// without any error at compile time.
	/// </summary>
	public static string InstallationFiles { get; set; } = ResourceLookup.GetString(2041908880);

	public static string InstallationPackages { get; set; } = ResourceLookup.GetString(2041967255);

	public static string OptimizeDrive { get; set; } = ResourceLookup.GetString(2041967285);

	public static string RecoveryDrive { get; set; } = ResourceLookup.GetString(2041967312);

	public static string VolumeShadowCopyService { get; set; } = ResourceLookup.GetString(2041967339);

	public static string WindowsOptionalUpdates { get; set; } = ResourceLookup.GetString(2041967125);

	public static string WindowsUpdates { get; set; } = ResourceLookup.GetString(2041967169);

	public static string WindowsManagementInstrumentation { get; set; } = ResourceLookup.GetString(2041967202);
}
