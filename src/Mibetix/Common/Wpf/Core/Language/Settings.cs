/*
 * Provides the settings page's headings, toggle captions and explanations as mutable static
 * strings with English defaults. Several come in pairs, a short caption and a matching Description
 * property. The two in a pair are set independently, so changing one leaves the other as it was.
 * Any assignment is visible to every later reader in the process.
 */
namespace Mibetix.Common.Wpf.Core.Language;

public static class Settings
{
    /// <summary>
    /// The five action labels below are separate properties. No enum or list here ties them
    /// together or fixes their order.
    /// </summary>
    public static string ActionAfterScan                  { get; set; } = "Actions after scans complete";
    public static string ActionNone                       { get; set; } = "No action";
    public static string ActionShutdown                   { get; set; } = "Turn off computer";
    public static string ActionRestart                    { get; set; } = "Restart";
    public static string ActionHibernate                  { get; set; } = "Hibernate";
    public static string ActionSleep                      { get; set; } = "Sleep";
    public static string Automation                       { get; set; } = "Automation";
    public static string AutomaticMaintenance             { get; set; } = "Automatic maintenance";
    public static string AutomaticMaintenanceDescription  { get; set; } = "Automatically handles temporary file cleanup based on your system preferences";
    public static string AutomaticSynchronization         { get; set; } = "Automatic cloud synchronization";
    public static string AutomaticSynchronizationDescription { get; set; } = "Automatically copies your local credentials to the cloud. You'll need an active account";
    public static string AutomaticUpdate                  { get; set; } = "Automatic software updates";
    public static string AutomaticUpdateDescription       { get; set; } = "Automatically updates your OS applications when there are newer versions available";
    /// <summary>
    /// This only states the restart requirement. This class neither enforces nor detects a restart.
    /// </summary>
    public static string ChangesRequireRestart            { get; set; } = "Any changes you make here require application restart";
    /// <summary>
    /// Exclusions and SelectExcludedElements start with the same text but are distinct properties.
    /// A caller must use the one its screen reads, and setting one leaves the other unchanged.
    /// </summary>
    public static string Exclusions                       { get; set; } = "Exclusions";
    public static string Frequency                        { get; set; } = "Frequency";
    public static string General                          { get; set; } = "General";
    public static string GlobalExclusion                  { get; set; } = "Global";
    public static string IntegrateDriveContextMenu        { get; set; } = "Add context menu to drives";
    public static string IntegrateFileContextMenu         { get; set; } = "Add context menu to files";
    public static string IntegrateFileExtension           { get; set; } = "Add Mibetix Password Manager extension on app launch";
    public static string IntegrateFolderContextMenu       { get; set; } = "Add context menu to folders";
    public static string Integration                      { get; set; } = "Integration";
    public static string IntegrationDescription           { get; set; } = "You can manage your interaction habits with the software from the toggles below. Each option is tied to a specific functionality of Mibetix UninstallManager";
    public static string IntegrationSelection             { get; set; } = "Select which applications can persist at startup";
    public static string Interface                        { get; set; } = "Interface";
    /// <summary>
    /// This holds only the caption, not the list of languages or the one currently chosen.
    /// </summary>
    public static string LanguageSelection                { get; set; } = "Selected language";
    public static string Maintenance                      { get; set; } = "Maintenance";
    public static string ManageExcludedElements           { get; set; } = "Removes that were listed as excluded";
    public static string ManageIntegration                { get; set; } = "Integration options dictate how you interact with the software";
    /// <summary>
    /// OmitRecentFiles and OmitRecentKeys share a name prefix but default to different verbs, Skip
    /// and Exclude.
    /// </summary>
    public static string OmitRecentFiles                  { get; set; } = "Skip recently used files";
    public static string OmitRecentKeys                   { get; set; } = "Exclude recently used items";
    public static string SelectExcludedElements           { get; set; } = "Exclusions";
    /// <summary>
    /// This is the caption only. Whether notifications are shown is not decided here.
    /// </summary>
    public static string ShowDesktopNotifications         { get; set; } = "Desktop notifications";
    public static string Synchronization                  { get; set; } = "Synchronization";
}
