namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Tool names and their descriptions. SystemManager, SystemRepair and UninstallManager here are
/// properties, not the classes of the same names.
/// </summary>
public static class Utilities
{
	public static string Application { get; set; } = ResourceLookup.GetString(2041967708);

	public static string ApplicationError { get; set; } = ResourceLookup.GetString(2041967725);

	public static string Clean { get; set; } = ResourceLookup.GetString(2041968033);

	public static string DataShredder { get; set; } = ResourceLookup.GetString(2041968047);

	public static string DriveCleaner { get; set; } = ResourceLookup.GetString(2041968118);

	public static string DriveCleanerDescription { get; set; } = ResourceLookup.GetString(2041967940);

	public static string DriveAnalyzer { get; set; } = ResourceLookup.GetString(2041957052);

	public static string DuplicateFinder { get; set; } = ResourceLookup.GetString(2041956882);

	public static string FileRecovery { get; set; } = ResourceLookup.GetString(2041956969);

	public static string Maintenance { get; set; } = ResourceLookup.GetString(2041957309);

	public static string MaintenanceDescription { get; set; } = ResourceLookup.GetString(2041957368);

	public static string MalwareCleaner { get; set; } = ResourceLookup.GetString(2041957224);

	public static string MalwareCleanerDescription { get; set; } = ResourceLookup.GetString(2041956513);

	public static string Optimize { get; set; } = ResourceLookup.GetString(2041956371);

	public static string PasswordManager { get; set; } = ResourceLookup.GetString(2041956387);

	public static string RegistryCleaner { get; set; } = ResourceLookup.GetString(2041956449);

	public static string RegistryCleanerDescription { get; set; } = ResourceLookup.GetString(2041956763);

	public static string Repair { get; set; } = ResourceLookup.GetString(2041956611);

	public static string RestoreCenter { get; set; } = ResourceLookup.GetString(2041956625);

	public static string SoftwareUpdater { get; set; } = ResourceLookup.GetString(2041956654);

	public static string SoftwareUpdaterDescription { get; set; } = ResourceLookup.GetString(2041956707);

	public static string StartupManager { get; set; } = ResourceLookup.GetString(2041958088);

	public static string StartupManagerDescription { get; set; } = ResourceLookup.GetString(2041957890);

	public static string Status { get; set; } = ResourceLookup.GetString(2041957972);

	/// <summary>
	/// Inside this class the name SystemManager resolves to this string property, not to the
	/// SystemManager class. Code added here must write the namespace-qualified name to reach the
	/// class.
	/// </summary>
	public static string SystemManager { get; set; } = ResourceLookup.GetString(2041957985);

	public static string SystemManagerDescription { get; set; } = ResourceLookup.GetString(2041958303);

	/// <summary>
	/// The same name-hiding applies to SystemRepair: inside this class it means this property, not
	/// the SystemRepair class.
	/// </summary>
	public static string SystemRepair { get; set; } = ResourceLookup.GetString(2041958181);

	public static string SystemRepairDescription { get; set; } = ResourceLookup.GetString(2041958250);

	public static string Tools { get; set; } = ResourceLookup.GetString(2041957589);

	/// <summary>
	/// Likewise, UninstallManager inside this class refers to this property, so the
	/// UninstallManager class must be reached by its qualified name.
	/// </summary>
	public static string UninstallManager { get; set; } = ResourceLookup.GetString(2041957608);

	public static string UninstallManagerDescription { get; set; } = ResourceLookup.GetString(2041957418);
}
