public static class DictionaryExtensions
{
    /// <summary>
    /// One static lock shared by every caller of these extensions.
    /// </summary>
    private static readonly System.Threading.Lock _lock = new();

    /// <summary>
    /// The user's roaming application data folder.
    /// </summary>
    public static string GetAppDataDirectory() => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

    /// <summary>
    /// The program's own folder inside the application data folder. The path ends with a separator,
    /// so file names can be appended directly.
    /// </summary>
    public static string GetDataFolder() => System.IO.Path.Combine(GetAppDataDirectory(), "Mibetix.UninstallManager") + System.IO.Path.DirectorySeparatorChar;

    /// <summary>
    /// The program's database, in its data folder.
    /// </summary>
    public static string GetDatabasePath() => GetDataFolder() + "Database.sqlite";

    /// <summary>
    /// A stored path made whole again: its environment variables expanded and made full. An empty
    /// path stays empty.
    /// </summary>
    public static string RemakeFullPath(string path) =>
        string.IsNullOrEmpty(path) ? string.Empty : System.IO.Path.GetFullPath(Environment.ExpandEnvironmentVariables(path));
}
