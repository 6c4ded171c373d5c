/*
 * Holds the application's interface texts as static string properties, grouped by area into static
 * classes: system repair tasks, relative times and schedules, language names, translator credit,
 * uninstalling, updating and the tool names. Each property's default comes from StringLookup.Get
 * with its own integer key, and any code can overwrite it later. The classes do not call one
 * another; each is initialized separately on its own first use. A lookup failure in one class
 * therefore leaves the other classes readable.
 */
namespace Mibetix.Common.Wpf.Core.Language
{
    /// <summary>
    /// Every default in a class comes from one StringLookup.Get call with a fixed integer key. All
    /// calls of a class run together, once, before its first use, so reading one text computes
    /// every text in that class. If one call throws, the class fails with a
    /// TypeInitializationException, and none of its texts can be read for the rest of the process.
    /// </summary>
    public static class SystemRepair
    {
        /// <summary>
        /// A setter replaces the text for every reader for the rest of the process. Nothing keeps
        /// the default, so restoring it means calling StringLookup.Get again with the same key.
        /// Null is accepted as it is.
        /// </summary>
        public static string ComponentRepository { get; set; } = StringLookup.Get(-1834281348);

        /// <summary>
        /// Static initializers run in the order they are written, so this lookup runs right after
        /// the one above. The same top-to-bottom order holds in every class of this file.
        /// </summary>
        public static string DefragmentDrive { get; set; } = StringLookup.Get(-1834281443);

        public static string EnvironmentVariables { get; set; } = StringLookup.Get(-1834281412);

        public static string FileSystem { get; set; } = StringLookup.Get(-1834280485);

        public static string InstallationFiles { get; set; } = StringLookup.Get(-1834228274);

        public static string InstallationPackages { get; set; } = StringLookup.Get(-1834280511);

        public static string OptimizeDrive { get; set; } = StringLookup.Get(-1834280477);

        public static string RecoveryDrive { get; set; } = StringLookup.Get(-1834280562);

        public static string VolumeShadowCopyService { get; set; } = StringLookup.Get(-1834280523);

        public static string WindowsOptionalUpdates { get; set; } = StringLookup.Get(-1834280637);

        public static string WindowsUpdates { get; set; } = StringLookup.Get(-1834280673);

        public static string WindowsManagementInstrumentation { get; set; } = StringLookup.Get(-1834280644);
    }
    /// <summary>
    /// Relative-time and schedule labels. Singular and plural forms are separate properties, such
    /// as DayAgo and DaysAgo, and nothing here picks between them or inserts a number. That choice
    /// belongs to whoever reads these texts.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Daily, Weekly and Monthly sit among the relative-time texts but are independent values.
        /// Setting one leaves the others as they were.
        /// </summary>
        public static string Daily { get; set; } = StringLookup.Get(-1834280756); 

        public static string DayAgo { get; set; } = StringLookup.Get(-1834280711);

        public static string DaysAgo { get; set; } = StringLookup.Get(-1834280721);

        public static string HoursAgo { get; set; } = StringLookup.Get(-1834280813);

        public static string MinutesAgo { get; set; } = StringLookup.Get(-1834280827);

        public static string MomentAgo { get; set; } = StringLookup.Get(-1834280787);

        public static string MonthAgo { get; set; } = StringLookup.Get(-1834280873);

        public static string Monthly { get; set; } = StringLookup.Get(-1834280891);

        public static string MonthsAgo { get; set; } = StringLookup.Get(-1834280841);

        public static string Today { get; set; } = StringLookup.Get(-1834280936);

        public static string Weekly { get; set; } = StringLookup.Get(-1834280938);

        public static string YearAgo { get; set; } = StringLookup.Get(-1834280960);

        public static string YearsAgo { get; set; } = StringLookup.Get(-1834280906);

        public static string Yesterday { get; set; } = StringLookup.Get(-1834279974);
    }
    /// <summary>
    /// Language names, one property per language. Nothing here ties a name to a culture or to any
    /// other key. Renaming one entry changes only that string, and a new language needs its own
    /// property and its own key.
    /// </summary>
    public static class Translation
    {
        public static string Bengali { get; set; } = StringLookup.Get(-1834279983);

        public static string Chinese { get; set; } = StringLookup.Get(-1834279997);

        public static string Dutch { get; set; } = StringLookup.Get(-1834279937);

        public static string English { get; set; } = StringLookup.Get(-1834279954);

        public static string French { get; set; } = StringLookup.Get(-1834280037);

        public static string German { get; set; } = StringLookup.Get(-1834280043);

        public static string Hungarian { get; set; } = StringLookup.Get(-1834280058);

        public static string Hindi { get; set; } = StringLookup.Get(-1834280016);

        public static string Italian { get; set; } = StringLookup.Get(-1834280020);

        public static string Japanese { get; set; } = StringLookup.Get(-1834280097);

        public static string Korean { get; set; } = StringLookup.Get(-1834280119);

        public static string Polish { get; set; } = StringLookup.Get(-1834280069);

        public static string Portuguese { get; set; } = StringLookup.Get(-1834280076);

        public static string Russian { get; set; } = StringLookup.Get(-1834280092);

        public static string Spanish { get; set; } = StringLookup.Get(-1834280173);

        public static string Turkish { get; set; } = StringLookup.Get(-1834280179);
    }
    /// <summary>
    /// Two credit texts with the same settable pattern as every other property. This class is
    /// initialized apart from Translation, so reading Name does not run the language-name lookups.
    /// </summary>
    public static class Translator
    {
        public static string Name { get; set; } = StringLookup.Get(-1834254136);

        public static string Email { get; set; } = StringLookup.Get(-1834233779);
    }
    /// <summary>
    /// Texts for removing programs and the traces they leave. Utilities also declares a property
    /// named UninstallManager. Inside Utilities that name means the property, not this class.
    /// </summary>
    public static class UninstallManager
    {
        public static string Bloatware { get; set; } = StringLookup.Get(-1834280135);

        public static string IdentifyBloatware { get; set; } = StringLookup.Get(-1834280230);

        /// <summary>
        /// The Trace texts cover separate stages (found, scanning, removing, deleting, remaining).
        /// Each is its own property with its own key, so changing one stage's wording does not
        /// affect the rest.
        /// </summary>
        public static string Trace { get; set; } = StringLookup.Get(-1834280202);

        public static string TraceDelete { get; set; } = StringLookup.Get(-1834280303);

        public static string TraceFound { get; set; } = StringLookup.Get(-1834280280);

        public static string TraceRemaining { get; set; } = StringLookup.Get(-1834280327);

        public static string TraceRemoving { get; set; } = StringLookup.Get(-1834280397); 

        public static string TraceScan { get; set; } = StringLookup.Get(-1834279479); 

        public static string TraceScanning { get; set; } = StringLookup.Get(-1834279453); 

        /// <summary>
        /// The Uninstaller texts and the Uninstall texts are distinct properties with different
        /// keys. Changing UninstallerFailure, for example, leaves UninstallFailure untouched.
        /// </summary>
        public static string UninstallConfirm { get; set; } = StringLookup.Get(-1834279493);

        public static string UninstallerFailure { get; set; } = StringLookup.Get(-1834279602);

        public static string UninstallerRunning { get; set; } = StringLookup.Get(-1834279657);

        public static string UninstallerSuccess { get; set; } = StringLookup.Get(-1834279718);

        public static string UninstallFailure { get; set; } = StringLookup.Get(-1834279783);

        public static string UninstallSuccess { get; set; } = StringLookup.Get(-1834279753); 
    }
    /// <summary>
    /// Status texts for checking, downloading and installing an update. Any of them can be replaced
    /// at run time without touching the other groups.
    /// </summary>
    public static class Update
    {
        public static string AlreadyUpdated { get; set; } = StringLookup.Get(-1834279816);

        public static string Checking { get; set; } = StringLookup.Get(-1834279919);

        public static string ConnectionLimitReached { get; set; } = StringLookup.Get(-1834279888);

        public static string DownloadingUpdate { get; set; } = StringLookup.Get(-1834279024);

        public static string InstallingUpdate { get; set; } = StringLookup.Get(-1834278992);

        public static string ServerFailure { get; set; } = StringLookup.Get(-1834284972);

        public static string UpdateAvailable { get; set; } = StringLookup.Get(-1834279085);
    }
    /// <summary>
    /// Tool names and labels for the main screens. Several tools have a matching Description
    /// property. It is a separate text with its own key, so setting DriveCleaner does not update
    /// DriveCleanerDescription.
    /// </summary>
    public static class Utilities
    {
        public static string Application { get; set; } = StringLookup.Get(-1834279110);

        public static string ApplicationError { get; set; } = StringLookup.Get(-1834279125);

        public static string Clean { get; set; } = StringLookup.Get(-1834279169);

        public static string DataShredder { get; set; } = StringLookup.Get(-1834279191);

        public static string DriveCleaner { get; set; } = StringLookup.Get(-1834279264);

        public static string DriveCleanerDescription { get; set; } = StringLookup.Get(-1834279406);

        public static string DriveAnalyzer { get; set; } = StringLookup.Get(-1834278502);

        public static string DuplicateFinder { get; set; } = StringLookup.Get(-1834278580);

        public static string FileRecovery { get; set; } = StringLookup.Get(-1834278601);

        public static string Maintenance { get; set; } = StringLookup.Get(-1834278757);

        public static string MaintenanceDescription { get; set; } = StringLookup.Get(-1834278746);

        public static string MalwareCleaner { get; set; } = StringLookup.Get(-1834278858);

        public static string MalwareCleanerDescription { get; set; } = StringLookup.Get(-1834277889);

        public static string Optimize { get; set; } = StringLookup.Get(-1834278067);

        public static string PasswordManager { get; set; } = StringLookup.Get(-1834278019);

        public static string RegistryCleaner { get; set; } = StringLookup.Get(-1834278081);

        public static string RegistryCleanerDescription { get; set; } = StringLookup.Get(-1834278203);

        /// <summary>
        /// Repair is separate from the SystemRepair property below. Each has its own key, so
        /// renaming one does not rename the other.
        /// </summary>
        public static string Repair {  get; set; } = StringLookup.Get(-1834278307);

        public static string RestoreCenter { get; set; } = StringLookup.Get(-1834278321);

        public static string SoftwareUpdater { get; set; } = StringLookup.Get(-1834278296);

        public static string SoftwareUpdaterDescription { get; set; } = StringLookup.Get(-1834278339);

        public static string StartupManager { get; set; } = StringLookup.Get(-1834277482);

        public static string StartupManagerDescription { get; set; } = StringLookup.Get(-1834277540);

        public static string Status { get; set; } = StringLookup.Get(-1834277630);

        public static string SystemManager { get; set; } = StringLookup.Get(-1834277569);

        public static string SystemManagerDescription { get; set; } = StringLookup.Get(-1834277639);

        /// <summary>
        /// Within Utilities, the simple name SystemRepair resolves to this property, so code here
        /// that needs the SystemRepair class must qualify it with its namespace. Elsewhere,
        /// Utilities.SystemRepair is a single string, while SystemRepair.FileSystem reads the other
        /// class.
        /// </summary>
        public static string SystemRepair { get; set; } = StringLookup.Get(-1834277773);

        public static string SystemRepairDescription { get; set; } = StringLookup.Get(-1834277836);

        public static string Tools { get; set; } = StringLookup.Get(-1834276989);

        /// <summary>
        /// Same name clash as SystemRepair above: inside Utilities this property hides the
        /// UninstallManager class of the same namespace.
        /// </summary>
        public static string UninstallManager { get; set; } = StringLookup.Get(-1834276938);

        public static string UninstallManagerDescription { get; set; } = StringLookup.Get(-1834277004);
    }
}
