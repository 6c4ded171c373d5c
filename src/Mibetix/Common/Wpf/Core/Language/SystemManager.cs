namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Provides localized string resources for the system configuration, explorer, and taskbar management pages.
/// </summary>
public static class SystemManager
{
    /// <summary>Gets or sets the localized text for Windows Explorer settings.</summary>
    public static string Explorer { get; set; } = StringLookup.Get(-1834285028);

    /// <summary>Gets or sets the localized text for "Launch folder windows in a separate process".</summary>
    public static string ExplorerSeparateProcess { get; set; } = StringLookup.Get(-1834285004);

    /// <summary>Gets or sets the localized text for "Automatically type into the Search Box".</summary>
    public static string ExplorerTypeAhead { get; set; } = StringLookup.Get(-1834284048);

    /// <summary>Gets or sets the localized text for showing hidden files, folders, and drives.</summary>
    public static string ExplorerHiddenFiles { get; set; } = StringLookup.Get(-1834284153);

    /// <summary>Gets or sets the localized text for showing the status bar.</summary>
    public static string ExplorerShowStatusBar { get; set; } = StringLookup.Get(-1834284213);

    /// <summary>Gets or sets the localized text for showing encrypted or compressed NTFS files in color.</summary>
    public static string ExplorerEncryptedCompressedColor { get; set; } = StringLookup.Get(-1834284171);

    /// <summary>Gets or sets the localized text for displaying preview handlers.</summary>
    public static string ExplorerPreviewHandlers { get; set; } = StringLookup.Get(-1834284241);

    /// <summary>Gets or sets the localized text for showing pop-up description.</summary>
    public static string ExplorerShowInfoTips { get; set; } = StringLookup.Get(-1834284313);

    /// <summary>Gets or sets the localized text for displaying file icon on thumbnails.</summary>
    public static string ExplorerDisplayFileIconOnThumbnails { get; set; } = StringLookup.Get(-1834284458);

    /// <summary>Gets or sets the localized text for displaying file size information in folder tips.</summary>
    public static string ExplorerFolderContentsInfoTip { get; set; } = StringLookup.Get(-1834284520);

    /// <summary>Gets or sets the localized text for showing the full path in the title bar.</summary>
    public static string ExplorerFullPath { get; set; } = StringLookup.Get(-1834283584);

    /// <summary>Gets or sets the localized text for showing drive letters before drive names.</summary>
    public static string ExplorerShowDriveLettersFirst { get; set; } = StringLookup.Get(-1834283627);

    /// <summary>Gets or sets the localized text for sync provider notifications.</summary>
    public static string ExplorerShowSyncProviderNotifications { get; set; } = StringLookup.Get(-1834283596);

    /// <summary>Gets or sets the localized text for always showing icons, never thumbnails.</summary>
    public static string ExplorerAlwaysShowIcons { get; set; } = StringLookup.Get(-1834283663);

    /// <summary>Gets or sets the localized text for showing protected operating system files.</summary>
    public static string ExplorerSystemFiles { get; set; } = StringLookup.Get(-1834283719);

    /// <summary>Gets or sets the localized text for hiding merge conflicts.</summary>
    public static string ExplorerHideMergeConflicts { get; set; } = StringLookup.Get(-1834283839);

    /// <summary>Gets or sets the localized text for hiding known file type extensions.</summary>
    public static string ExplorerFileExtensions { get; set; } = StringLookup.Get(-1834283883);

    /// <summary>Gets or sets the localized text for hiding empty drives.</summary>
    public static string ExplorerHideEmptyDrives { get; set; } = StringLookup.Get(-1834283966);

    /// <summary>Gets or sets the localized text for using compact mode.</summary>
    public static string ExplorerCompactMode { get; set; } = StringLookup.Get(-1834283924);

    /// <summary>Gets or sets the localized text for restoring previous folder windows at logon.</summary>
    public static string ExplorerRestorePreviousWindows { get; set; } = StringLookup.Get(-1834283977);

    /// <summary>Gets or sets the localized text for sharing with the use of a wizard.</summary>
    public static string ExplorerUseSharingWizard { get; set; } = StringLookup.Get(-1834283019);

    /// <summary>Gets or sets the localized text for using item check boxes.</summary>
    public static string ExplorerUseCheckBoxes { get; set; } = StringLookup.Get(-1834283124);

    /// <summary>Gets or sets the localized text for showing all folders in the navigation pane.</summary>
    public static string ExplorerNavPaneShowAllFolders { get; set; } = StringLookup.Get(-1834283181);

    /// <summary>Gets or sets the localized text for expanding to the current folder in the navigation pane.</summary>
    public static string ExplorerNavPaneExpandToCurrentFolder { get; set; } = StringLookup.Get(-1834283234);

    /// <summary>Gets or sets the localized text for showing all folders with cloud states in the navigation pane.</summary>
    public static string ExplorerNavPaneShowAllCloudStates { get; set; } = StringLookup.Get(-1834283227);

    /// <summary>Gets or sets the localized text for showing libraries in the navigation pane.</summary>
    public static string ExplorerNavPaneShowLibraries { get; set; } = StringLookup.Get(-1834283375);

    /// <summary>Gets or sets the localized text for showing "This PC" in the navigation pane.</summary>
    public static string ExplorerNavPaneShowThisPC { get; set; } = StringLookup.Get(-1834283355);

    /// <summary>Gets or sets the localized text for showing the network in the navigation pane.</summary>
    public static string ExplorerNavPaneShowNetwork { get; set; } = StringLookup.Get(-1834283415);

    /// <summary>Gets or sets the localized text for showing recently used files in File Explorer.</summary>
    public static string ExplorerShowRecent { get; set; } = StringLookup.Get(-1834283515);

    /// <summary>Gets or sets the localized text for showing frequent folders in File Explorer.</summary>
    public static string ExplorerShowFrequent { get; set; } = StringLookup.Get(-1834282549);

    /// <summary>Gets or sets the localized text for the checking status.</summary>
    public static string Checking { get; set; } = StringLookup.Get(-1834282594);

    /// <summary>Gets or sets the localized text for the desktop icons settings.</summary>
    public static string DesktopIcon { get; set; } = StringLookup.Get(-1834282570);

    /// <summary>Gets or sets the localized text for "This PC" desktop icon.</summary>
    public static string DesktopIconThisPC { get; set; } = StringLookup.Get(-1834282672);

    /// <summary>Gets or sets the localized text for the Recycle Bin desktop icon.</summary>
    public static string DesktopIconRecycleBin { get; set; } = StringLookup.Get(-1834282646);

    /// <summary>Gets or sets the localized text for the user's files desktop icon.</summary>
    public static string DesktopIconUserFiles { get; set; } = StringLookup.Get(-1834282694);

    /// <summary>Gets or sets the localized text for the "Control Panel" desktop icon.</summary>
    public static string DesktopIconControlPanel { get; set; } = StringLookup.Get(-1834282795);

    /// <summary>Gets or sets the localized text for the Network desktop icon.</summary>
    public static string DesktopIconNetwork { get; set; } = StringLookup.Get(-1834282784);

    /// <summary>Gets or sets the localized description text shown while a repair is in progress.</summary>
    public static string RepairInProgressDescription { get; set; } = StringLookup.Get(-1834282878);

    /// <summary>Gets or sets the localized text for installing applications page options.</summary>
    public static string InstallApplications { get; set; } = StringLookup.Get(-1834282936);

    /// <summary>Gets or sets the localized description text for installing applications.</summary>
    public static string InstallApplicationsDescription { get; set; } = StringLookup.Get(-1834282892);

    /// <summary>Gets or sets the localized text for selecting system optimizations.</summary>
    public static string SelectSystemOptimize { get; set; } = StringLookup.Get(-1834283001);

    /// <summary>Gets or sets the localized description text for selecting system optimizations.</summary>
    public static string SelectSystemOptimizeDescription { get; set; } = StringLookup.Get(-1834281990);

    /// <summary>Gets or sets the localized text for the optimize action button.</summary>
    public static string SystemOptimize { get; set; } = StringLookup.Get(-1834282123);

    /// <summary>Gets or sets the localized description text for optimizing the system.</summary>
    public static string SystemOptimizeDescription { get; set; } = StringLookup.Get(-1834282211);

    /// <summary>Gets or sets the localized text for the configure action button.</summary>
    public static string SystemConfigure { get; set; } = StringLookup.Get(-1834282296);

    /// <summary>Gets or sets the localized description text for configuring the system.</summary>
    public static string SystemConfigureDescription { get; set; } = StringLookup.Get(-1834282255);

    /// <summary>Gets or sets the localized text for the Taskbar settings tab.</summary>
    public static string Taskbar { get; set; } = StringLookup.Get(-1834282313);

    /// <summary>Gets or sets the localized text for showing the Task View button.</summary>
    public static string TaskbarShowTaskViewButton { get; set; } = StringLookup.Get(-1834282407);

    /// <summary>Gets or sets the localized text for taskbar search mode configuration.</summary>
    public static string TaskbarSearchboxTaskbarMode { get; set; } = StringLookup.Get(-1834282373);

    /// <summary>Gets or sets the localized text for allowing the taskbar to flash.</summary>
    public static string TaskbarFlashing { get; set; } = StringLookup.Get(-1834282472);

    /// <summary>Gets or sets the localized text for showing taskbar badges.</summary>
    public static string TaskbarBadges { get; set; } = StringLookup.Get(-1834282445);

    /// <summary>Gets or sets the localized text for the TaskbarSn taskbar setting.</summary>
    public static string TaskbarSn { get; set; } = StringLookup.Get(-1834281523);

    /// <summary>Gets or sets the localized text for the TaskbarSd taskbar setting.</summary>
    public static string TaskbarSd { get; set; } = StringLookup.Get(-1834281592);

    /// <summary>Gets or sets the localized text for the TaskbarAl taskbar setting.</summary>
    public static string TaskbarAl { get; set; } = StringLookup.Get(-1834281659);

    /// <summary>Gets or sets the localized text for the TaskbarDa taskbar setting.</summary>
    public static string TaskbarDa { get; set; } = StringLookup.Get(-1834281697);

    /// <summary>Gets or sets the localized text for taskbar glom level (combine buttons).</summary>
    public static string TaskbarGlomLevel { get; set; } = StringLookup.Get(-1834281727);

    /// <summary>Gets or sets the localized text for the taskbar icon size preference.</summary>
    public static string TaskbarIconSizePreference { get; set; } = StringLookup.Get(-1834281764);

    /// <summary>Gets or sets the localized text for taskbar auto-hide configuration.</summary>
    public static string TaskbarAutoHide { get; set; } = StringLookup.Get(-1834281741);

    /// <summary>Gets or sets the localized text for uninstalling applications page options.</summary>
    public static string UninstallApplications { get; set; } = StringLookup.Get(-1834281827);

    /// <summary>Gets or sets the localized description text for uninstalling applications.</summary>
    public static string UninstallApplicationsDescription { get; set; } = StringLookup.Get(-1834281796);

    /// <summary>Gets or sets the localized text for protect user file type and protocol associations (UserChoice).</summary>
    public static string UserChoiceProtection { get; set; } = StringLookup.Get(-1834281918);

    /// <summary>Gets or sets the localized text for selecting applications.</summary>
    public static string SelectApplications { get; set; } = StringLookup.Get(-1834281957);

    /// <summary>Gets or sets the localized text for selecting configurations.</summary>
    public static string SelectConfigurations { get; set; } = StringLookup.Get(-1834281926);

    /// <summary>Gets or sets the localized text for selecting uninstalling applications.</summary>
    public static string SelectUninstallApplications { get; set; } = StringLookup.Get(-1834281000);

    /// <summary>Gets or sets the localized description text for selecting uninstalling applications.</summary>
    public static string SelectUninstallApplicationsDescription { get; set; } = StringLookup.Get(-1834280984);

    /// <summary>Gets or sets the localized text for selecting installing applications.</summary>
    public static string SelectInstallApplications { get; set; } = StringLookup.Get(-1834281134);

    /// <summary>Gets or sets the localized description text for selecting installing applications.</summary>
    public static string SelectInstallApplicationsDescription { get; set; } = StringLookup.Get(-1834281105);

    /// <summary>Gets or sets the localized text for selecting system configurations.</summary>
    public static string SelectSystemConfigure { get; set; } = StringLookup.Get(-1834281264);

    /// <summary>Gets or sets the localized description text for selecting system configurations.</summary>
    public static string SelectSystemConfigureDescription { get; set; } = StringLookup.Get(-1834281313);
}
