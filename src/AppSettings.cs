/// <summary>
/// Static holder for profile and search settings, each kept in a private static field with a fixed
/// default. Every flag starts false and both paths start empty. The field cleanerKind starts as
/// ResourceNames.DriveCleaner, and directoryComparisonType starts as CleanerKind.Simple.
/// </summary>
public static class AppSettings
{
    #region PROFILE

    private static ResourceNames cleanerKind = ResourceNames.DriveCleaner;
    private static bool useFileNameMatching = false;
    private static bool useFileSizeMatching = false;
    private static CleanerKind directoryComparisonType = CleanerKind.Simple;
    private static bool useAdvancedMatching = false;
    private static bool useHiddenItem = false;
    private static bool useDirectoryNoModifyDate = false;
    private static bool useMediaMetadata = false;
    private static bool useUnzipped = false;
    private static bool useReadOnlyItem = false;

    #endregion // PROFILE

    #region SEARCH

    private static string keepDirectoryPath = string.Empty;
    private static bool noteToHardDiskDrive = false;
    private static string excludedDirectoryPath = string.Empty;

    #endregion // SEARCH
}
