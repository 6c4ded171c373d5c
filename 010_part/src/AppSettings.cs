public static class AppSettings
{
    /// <summary>
    /// Every setting starts at its default: Drive Cleaner category, simple view, all flags false
    /// and both texts empty.
    /// </summary>
    private static Category _Category = Category.DriveCleaner;
    private static bool _FirstFlag = false;
    private static bool _SecondFlag = false;
    private static ViewMode _ViewMode = ViewMode.Simple;
    private static bool _ThirdFlag = false;
    private static bool _FourthFlag = false;
    private static bool _FifthFlag = false;
    private static bool _SixthFlag = false;
    private static bool _SeventhFlag = false;
    private static bool _EighthFlag = false;
    private static string _FirstText = string.Empty;
    private static bool _NinthFlag = false;
    private static string _SecondText = string.Empty;
}
