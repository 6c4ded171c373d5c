namespace Mibetix.Common.Wpf.Core.Language;

/// <summary>
/// Every property here is filled from its own numeric resource key when the type is first
/// initialized, and each lookup runs only once. If any lookup throws, the exception surfaces as a
/// TypeInitializationException, and every member of this class stays unusable for the rest of the
/// process.
/// </summary>
public static class SystemManager
{
	/// <summary>
	/// The setters are public, so a value assigned at runtime replaces the loaded text for every
	/// later reader. Bindings read the value once and do not see the change, because these are
	/// static properties with no change notification.
	/// </summary>
	public static string Explorer { get; set; } = ResourceLookup.GetString(2041963330);

	public static string ExplorerSeparateProcess { get; set; } = ResourceLookup.GetString(2041963370);

	public static string ExplorerTypeAhead { get; set; } = ResourceLookup.GetString(2041962662);

	public static string ExplorerHiddenFiles { get; set; } = ResourceLookup.GetString(2041962713);

	public static string ExplorerShowStatusBar { get; set; } = ResourceLookup.GetString(2041962509);

	public static string ExplorerEncryptedCompressedColor { get; set; } = ResourceLookup.GetString(2041962539);

	public static string ExplorerPreviewHandlers { get; set; } = ResourceLookup.GetString(2041962609);

	public static string ExplorerShowInfoTips { get; set; } = ResourceLookup.GetString(2041962937);

	public static string ExplorerDisplayFileIconOnThumbnails { get; set; } = ResourceLookup.GetString(2041962760);

	public static string ExplorerFolderContentsInfoTip { get; set; } = ResourceLookup.GetString(2041962814);

	public static string ExplorerFullPath { get; set; } = ResourceLookup.GetString(2041964182);

	public static string ExplorerShowDriveLettersFirst { get; set; } = ResourceLookup.GetString(2041964235);

	public static string ExplorerShowSyncProviderNotifications { get; set; } = ResourceLookup.GetString(2041964266);

	public static string ExplorerAlwaysShowIcons { get; set; } = ResourceLookup.GetString(2041964071);

	public static string ExplorerSystemFiles { get; set; } = ResourceLookup.GetString(2041964127);

	public static string ExplorerHideMergeConflicts { get; set; } = ResourceLookup.GetString(2041964439);

	public static string ExplorerFileExtensions { get; set; } = ResourceLookup.GetString(2041964491);

	public static string ExplorerHideEmptyDrives { get; set; } = ResourceLookup.GetString(2041964308);

	public static string ExplorerCompactMode { get; set; } = ResourceLookup.GetString(2041964338);

	public static string ExplorerRestorePreviousWindows { get; set; } = ResourceLookup.GetString(2041964393);

	public static string ExplorerUseSharingWizard { get; set; } = ResourceLookup.GetString(2041963691);

	public static string ExplorerUseCheckBoxes { get; set; } = ResourceLookup.GetString(2041963730);

	public static string ExplorerNavPaneShowAllFolders { get; set; } = ResourceLookup.GetString(2041963525);

	public static string ExplorerNavPaneExpandToCurrentFolder { get; set; } = ResourceLookup.GetString(2041963584);

	public static string ExplorerNavPaneShowAllCloudStates { get; set; } = ResourceLookup.GetString(2041963643);

	public static string ExplorerNavPaneShowLibraries { get; set; } = ResourceLookup.GetString(2041963975);

	public static string ExplorerNavPaneShowThisPC { get; set; } = ResourceLookup.GetString(2041964027);

	public static string ExplorerNavPaneShowNetwork { get; set; } = ResourceLookup.GetString(2041963823);

	public static string ExplorerShowRecent { get; set; } = ResourceLookup.GetString(2041963867);

	public static string ExplorerShowFrequent { get; set; } = ResourceLookup.GetString(2041969293);

	/// <summary>
	/// This key differs from the one behind Update.Checking, so the two texts can be translated
	/// separately even though the property names match.
	/// </summary>
	public static string Checking { get; set; } = ResourceLookup.GetString(2041969344);

	public static string DesktopIcon { get; set; } = ResourceLookup.GetString(2041969384);

	public static string DesktopIconThisPC { get; set; } = ResourceLookup.GetString(2041969158);

	public static string DesktopIconRecycleBin { get; set; } = ResourceLookup.GetString(2041969196);

	public static string DesktopIconUserFiles { get; set; } = ResourceLookup.GetString(2041969244);

	public static string DesktopIconControlPanel { get; set; } = ResourceLookup.GetString(2041969547);

	public static string DesktopIconNetwork { get; set; } = ResourceLookup.GetString(2041969590);

	public static string RepairInProgressDescription { get; set; } = ResourceLookup.GetString(2041969620);

	public static string InstallApplications { get; set; } = ResourceLookup.GetString(2041969422);

	public static string InstallApplicationsDescription { get; set; } = ResourceLookup.GetString(2041969450);

	public static string SelectSystemOptimize { get; set; } = ResourceLookup.GetString(2041969497);

	public static string SelectSystemOptimizeDescription { get; set; } = ResourceLookup.GetString(2041968796);

	public static string SystemOptimize { get; set; } = ResourceLookup.GetString(2041968683);

	public static string SystemOptimizeDescription { get; set; } = ResourceLookup.GetString(2041968707);

	public static string SystemConfigure { get; set; } = ResourceLookup.GetString(2041969038);

	public static string SystemConfigureDescription { get; set; } = ResourceLookup.GetString(2041969063);

	public static string Taskbar { get; set; } = ResourceLookup.GetString(2041969129);

	public static string TaskbarShowTaskViewButton { get; set; } = ResourceLookup.GetString(2041969151);

	public static string TaskbarSearchboxTaskbarMode { get; set; } = ResourceLookup.GetString(2041968925);

	public static string TaskbarFlashing { get; set; } = ResourceLookup.GetString(2041968958);

	public static string TaskbarBadges { get; set; } = ResourceLookup.GetString(2041968997);

	/// <summary>
	/// The short property names are kept as they are, and only the key decides which text is shown.
	/// Renaming a property breaks XAML or code references to it but leaves the loaded text
	/// unchanged.
	/// </summary>
	public static string TaskbarSn { get; set; } = ResourceLookup.GetString(2041970323);

	public static string TaskbarSd { get; set; } = ResourceLookup.GetString(2041970382);

	public static string TaskbarAl { get; set; } = ResourceLookup.GetString(2041970203);

	public static string TaskbarDa { get; set; } = ResourceLookup.GetString(2041970241);

	public static string TaskbarGlomLevel { get; set; } = ResourceLookup.GetString(2041970263);

	public static string TaskbarIconSizePreference { get; set; } = ResourceLookup.GetString(2041970562);

	public static string TaskbarAutoHide { get; set; } = ResourceLookup.GetString(2041970597);

	public static string UninstallApplications { get; set; } = ResourceLookup.GetString(2041970627);

	public static string UninstallApplicationsDescription { get; set; } = ResourceLookup.GetString(2041970658);

	public static string UserChoiceProtection { get; set; } = ResourceLookup.GetString(2041970452);

	public static string SelectApplications { get; set; } = ResourceLookup.GetString(2041970493);

	public static string SelectConfigurations { get; set; } = ResourceLookup.GetString(2041970524);

	public static string SelectUninstallApplications { get; set; } = ResourceLookup.GetString(2041970558);

	public static string SelectUninstallApplicationsDescription { get; set; } = ResourceLookup.GetString(2041969838);

	public static string SelectInstallApplications { get; set; } = ResourceLookup.GetString(2041969668);

	public static string SelectInstallApplicationsDescription { get; set; } = ResourceLookup.GetString(2041969713);

	public static string SelectSystemConfigure { get; set; } = ResourceLookup.GetString(2041970054);

	/// <summary>
	/// Keys are not in ascending order across the class. Do not assume neighbouring properties use
	/// neighbouring keys when adding or moving an entry.
	/// </summary>
	public static string SelectSystemConfigureDescription { get; set; } = ResourceLookup.GetString(2041970113);
}
