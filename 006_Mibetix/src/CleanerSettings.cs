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
    public static void apu(string[] args)
    {
        foreach (string argument in args)
        {
            string[] parts = argument.TrimStart('/', '-').Split('=', 2);
            System.Reflection.FieldInfo field = typeof(CleanerSettings).GetField(parts[0],
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase);
            string value = parts.Length > 1 ? parts[1] : null;
            if (field == null) continue;
            if (field.FieldType == typeof(string))
                field.SetValue(null, value ?? string.Empty);
            else if (field.FieldType == typeof(bool) && (value == null || bool.TryParse(value, out _)))
                field.SetValue(null, value == null || bool.Parse(value));
            else if (field.FieldType.IsEnum && Enum.TryParse(field.FieldType, value, true, out object member) && Enum.IsDefined(field.FieldType, member))
                field.SetValue(null, member);
        }
    }

    public static CleanerKind GetMode() => Theme;

    public static ResourceNames GetCleanerType() => CurrentCategory;

    /// <summary>
    /// Whether the command line names a tool: a CurrentCategory value that apu takes.
    /// </summary>
    public static bool NamesCategory(string[] args) => args.Any(argument =>
        argument.TrimStart('/', '-').Split('=', 2) is [var name, var value] && name.Equals(nameof(CurrentCategory), StringComparison.OrdinalIgnoreCase) &&
        Enum.TryParse(value, true, out ResourceNames tool) && Enum.IsDefined(tool));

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

    // The names the scan page reads the command line by.
    public static ResourceNames apc() => GetCleanerType();

    public static CleanerKind duq() => GetMode();

    /// <summary>
    /// A run of the program's scheduled task: unattended, it closes by itself when done.
    /// </summary>
    public static bool dup() => AutoCloseProgram;

    /// <summary>
    /// A hidden run, with no one at the console.
    /// </summary>
    public static bool aph() => IsConsoleEnabled;

    /// <summary>
    /// A scan mode given on the command line: one other than the default.
    /// </summary>
    public static bool apd() => Theme != CleanerKind.Simple;
}
