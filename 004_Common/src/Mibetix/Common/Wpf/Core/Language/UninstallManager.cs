namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Uninstaller texts cover two things: running an application's own uninstaller (the Uninstaller*
/// entries) and scanning for and deleting leftover traces (the Trace* entries).
/// </summary>
public static class UninstallManager
{
	public static string Bloatware { get; set; } = ResourceLookup.GetString(2041966687);

	public static string IdentifyBloatware { get; set; } = ResourceLookup.GetString(2041966716);

	public static string Trace { get; set; } = ResourceLookup.GetString(2041967016);

	public static string TraceDelete { get; set; } = ResourceLookup.GetString(2041967047);

	public static string TraceFound { get; set; } = ResourceLookup.GetString(2041967086);

	public static string TraceRemaining { get; set; } = ResourceLookup.GetString(2041966879);

	public static string TraceRemoving { get; set; } = ResourceLookup.GetString(2041966949);

	public static string TraceScan { get; set; } = ResourceLookup.GetString(2041968271);

	public static string TraceScanning { get; set; } = ResourceLookup.GetString(2041968309);

	public static string UninstallConfirm { get; set; } = ResourceLookup.GetString(2041968349);

	/// <summary>
	/// UninstallerFailure and UninstallFailure use separate keys. Keep the one for the uninstaller
	/// process apart from the one for the overall result.
	/// </summary>
	public static string UninstallerFailure { get; set; } = ResourceLookup.GetString(2041968144);

	public static string UninstallerRunning { get; set; } = ResourceLookup.GetString(2041968201);

	public static string UninstallerSuccess { get; set; } = ResourceLookup.GetString(2041968252);

	public static string UninstallFailure { get; set; } = ResourceLookup.GetString(2041968575);

	public static string UninstallSuccess { get; set; } = ResourceLookup.GetString(2041968617);
}
