namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Represents the resource strings used for the utilities module.
/// </summary>
public static class Utilities
{
    /// <summary>
    /// Gets or sets the translratable string which represents the application
    /// resource.
    /// </summary>
    public static string Application
    {
        // Each value is looked up once, when the class is first touched; the public setter lets a
        // language switch replace it afterwards.
        get;
        set;
    } = ResourceStrings.GetString(91643156);

    /// <summary>
    /// Gets or sets the translratable string which represents the application
    /// error resource.
    /// </summary>
    public static string ApplicationError
    {
        // The numbers passed to ResourceStrings.GetString are lookup keys and must stay unique
        // across this class.
        get;
        set;
    } = ResourceStrings.GetString(91643109);

    /// <summary>
    /// Gets or sets the translratable string which represents the clean
    /// resource.
    /// </summary>
    public static string Clean
    {
        get;
        set;
    } = ResourceStrings.GetString(91643089);

    /// <summary>
    /// Gets or sets the translratable string which represents the data shredder
    /// resource.
    /// </summary>
    public static string DataShredder
    {
        get;
        set;
    } = ResourceStrings.GetString(91643047);

    /// <summary>
    /// Gets or sets the translratable string which represents the disk cleaner
    /// resource.
    /// </summary>
    public static string DiskCleaner
    {
        // The disk cleaner dialog reads its title from Core.Language.Application by reflection, so
        // renaming a property there breaks that lookup without a compile error.
        get;
        set;
    } = ResourceStrings.GetString(91642990);

    /// <summary>
    /// Gets or sets the translratable string which represents the disk cleaner
    /// discription resource.
    /// </summary>
    public static string DiskCleanerDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91642885);

    /// <summary>
    /// Gets or sets the translratable string which represents the drive analyzer
    /// resource.
    /// </summary>
    public static string DriveAnalyzer
    {
        get;
        set;
    } = ResourceStrings.GetString(91643837);

    /// <summary>
    /// Gets or sets the translratable string which represents the duplicate
    /// finder resource.
    /// </summary>
    public static string DuplicateFinder
    {
        get;
        set;
    } = ResourceStrings.GetString(91643723);

    /// <summary>
    /// Gets or sets the translratable string which represents the maintenance
    /// resource.
    /// </summary>
    public static string Maintenance
    {
        get;
        set;
    } = ResourceStrings.GetString(91643618);

    /// <summary>
    /// Gets or sets the translratable string which represents the maintenance
    /// discription resource.
    /// </summary>
    public static string MaintenanceDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91643566);

    /// <summary>
    /// Gets or sets the translratable string which represents the malware cleaner
    /// resource.
    /// </summary>
    public static string MalwareCleaner
    {
        get;
        set;
    } = ResourceStrings.GetString(91643486);

    /// <summary>
    /// Gets or sets the translratable string which represents the malware cleaner
    /// discription resource.
    /// </summary>
    public static string MalwareCleanerDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91643415);

    /// <summary>
    /// Gets or sets the translratable string which represents the optimize
    /// resource.
    /// </summary>
    public static string Optimize
    {
        // Properties here are found by name in other classes, so a rename must be made everywhere
        // the name is used as a string.
        get;
        set;
    } = ResourceStrings.GetString(91642241);

    /// <summary>
    /// Gets or sets the translratable string which represents the password
    /// manager resource.
    /// </summary>
    public static string PasswordManager
    {
        get;
        set;
    } = ResourceStrings.GetString(91642257);

    /// <summary>
    /// Gets or sets the translratable string which represents the registry
    /// cleaner resource.
    /// </summary>
    public static string RegistryCleaner
    {
        get;
        set;
    } = ResourceStrings.GetString(91642199);

    /// <summary>
    /// Gets or sets the translratable string which represents the registry
    /// cleaner discription resource.
    /// </summary>
    public static string RegistryCleanerDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91642121);

    /// <summary>
    /// Gets or sets the translratable string which represents the repair
    /// resource.
    /// </summary>
    public static string Repair
    {
        get;
        set;
    } = ResourceStrings.GetString(91642033);

    /// <summary>
    /// Gets or sets the translratable string which represents the restore center
    /// resource.
    /// </summary>
    public static string RestoreCenter
    {
        get;
        set;
    } = ResourceStrings.GetString(91641991);

    /// <summary>
    /// Gets or sets the translratable string which represents the software
    /// updater resource.
    /// </summary>
    public static string SoftwareUpdater
    {
        get;
        set;
    } = ResourceStrings.GetString(91641956);

    /// <summary>
    /// Gets or sets the translratable string which represents the software
    /// updater discription resource.
    /// </summary>
    public static string SoftwareUpdaterDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91641937);

    /// <summary>
    /// Gets or sets the translratable string which represents the startup manager
    /// resource.
    /// </summary>
    public static string StartupManager
    {
        get;
        set;
    } = ResourceStrings.GetString(91642878);

    /// <summary>
    /// Gets or sets the translratable string which represents the startup manager
    /// discription resource.
    /// </summary>
    public static string StartupManagerDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91642800);

    /// <summary>
    /// Gets or sets the translratable string which represents the status resource.
    /// </summary>
    public static string Status
    {
        get;
        set;
    } = ResourceStrings.GetString(91642690);

    /// <summary>
    /// Gets or sets the translratable string which represents the system repair
    /// resource.
    /// </summary>
    public static string SystemRepair
    {
        get;
        set;
    } = ResourceStrings.GetString(91642711);

    /// <summary>
    /// Gets or sets the translratable string which represents the system repair
    /// discription resource.
    /// </summary>
    public static string SystemRepairDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91642652);

    /// <summary>
    /// Gets or sets the translratable string which represents the tools resource.
    /// </summary>
    public static string Tools
    {
        // Setting a property to null is not blocked here; views bound to it would then show
        // nothing.
        get;
        set;
    } = ResourceStrings.GetString(91642503);

    /// <summary>
    /// Gets or sets the translratable string which represents the uninstall
    /// manager resource.
    /// </summary>
    public static string UninstallManager
    {
        get;
        set;
    } = ResourceStrings.GetString(91642514);

    /// <summary>
    /// Gets or sets the translratable string which represents the uninstall
    /// manager discription resource.
    /// </summary>
    public static string UninstallManagerDescription
    {
        get;
        set;
    } = ResourceStrings.GetString(91642460);
}
