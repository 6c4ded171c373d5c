namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Status texts for the update check and install steps. Checking uses a different key from
/// SystemManager.Checking.
/// </summary>
public static class Update
{
	public static string AlreadyUpdated { get; set; } = ResourceLookup.GetString(2041968414);

	public static string Checking { get; set; } = ResourceLookup.GetString(2041968455);

	/// <summary>
	/// A separate message from ServerFailure, so that a limit on the connection can be reported
	/// apart from other server errors.
	/// </summary>
	public static string ConnectionLimitReached { get; set; } = ResourceLookup.GetString(2041968486);

	public static string DownloadingUpdate { get; set; } = ResourceLookup.GetString(2041967814);

	public static string InstallingUpdate { get; set; } = ResourceLookup.GetString(2041967846);

	public static string ServerFailure { get; set; } = ResourceLookup.GetString(2041963274);

	public static string UpdateAvailable { get; set; } = ResourceLookup.GetString(2041967621);
}
