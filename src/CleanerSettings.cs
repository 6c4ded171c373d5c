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
    private static bool Elevated = false;
    private static bool Installed = false;

    /// <summary>
    /// Takes the command line: each argument is "/Name", "-Name" or "/Name=value", where Name is one
    /// of the fields above, in any case. A bare name turns a flag on. Unknown names and values that
    /// do not fit the field are ignored, so the field keeps its default.
    /// </summary>
    public static void ReadCommandLine(string[] args)
    {
        foreach (string argument in args)
        {
            var (field, value) = Read(argument);
            if (field != null && Fit(field, value) is { } taken) field.SetValue(null, taken);
        }
    }

    /// <summary>
    /// The field an argument names, in any case, and the value it gives (null for a bare name).
    /// </summary>
    private static (System.Reflection.FieldInfo field, string value) Read(string argument)
    {
        string[] parts = argument.TrimStart('/', '-').Split('=', 2);
        return (typeof(CleanerSettings).GetField(parts[0], System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase),
            parts.Length > 1 ? parts[1] : null);
    }

    /// <summary>
    /// What the field takes from the value: a text as given, a flag on when bare, a defined enum
    /// member; null when the value does not fit.
    /// </summary>
    private static object Fit(System.Reflection.FieldInfo field, string value) => field.FieldType switch
    {
        Type type when type == typeof(string) => value ?? string.Empty,
        Type type when type == typeof(bool) => value == null ? true : bool.TryParse(value, out bool flag) ? flag : null,
        Type type when type.IsEnum && Enum.TryParse(type, value, true, out object member) && Enum.IsDefined(type, member) => member,
        _ => null
    };

    public static CleanerKind GetMode() => Theme;

    public static ResourceNames GetCleanerType() => CurrentCategory;

    /// <summary>
    /// Whether the command line names a tool: a CurrentCategory value that ReadCommandLine takes.
    /// </summary>
    public static bool NamesCategory(string[] args) =>
        args.Select(Read).Any(argument => argument.field?.Name == nameof(CurrentCategory) && Fit(argument.field, argument.value) != null);

    /// <summary>
    /// The path given with /ExtraText=, such as the folder the duplicate finder lists at start.
    /// </summary>
    public static string GetExtraText() => ExtraText;

    /// <summary>
    /// A language that is not one of LanguageType, or none at all, counts as English.
    /// </summary>
    public static LanguageType GetLanguage() =>
        Enum.TryParse(CurrentLanguage, true, out LanguageType language) && Enum.IsDefined(language) ? language : LanguageType.English;

    public static bool IsElevated() => Elevated;

    public static bool IsInstalled() => Installed;

    /// <summary>
    /// A portable run goes without installation.
    /// </summary>
    public static bool NoInstalled() => PortableMode;

    /// <summary>
    /// A run of the program's scheduled task: unattended, it closes by itself when done.
    /// </summary>
    public static bool IsTaskRun() => AutoCloseProgram;

    /// <summary>
    /// A hidden run, with no one at the console.
    /// </summary>
    public static bool IsHiddenMode() => IsConsoleEnabled;

    /// <summary>
    /// A scan mode given on the command line: one other than the default.
    /// </summary>
    public static bool HasScanMode() => Theme != CleanerKind.Simple;
}
