/// <summary>
/// Process-wide defaults: every flag starts false, the language is empty, the theme is Simple and
/// the category is DriveCleaner.
/// </summary>
public static class CleanerSettings
{
    private static bool UseDarkMode = false;
    private static bool UseGrayScale = false;
    private static CleanerKind Theme = CleanerKind.Simple;
    private static bool AutoCloseProgram = false;
    private static bool AutoSearchUpdate = false;
    private static bool PortableMode = false;
    private static bool NotifyNewUpdate = false;
    private static bool ShowExtraStatusBar = false;
    private static bool SyncNotRegisteredThenAdd = false;
    private static string CurrentLanguage = string.Empty;
    private static bool IsConsoleEnabled = false;
    private static string ExtraText = string.Empty;
    private static ResourceNames CurrentCategory = ResourceNames.DriveCleaner;
}
