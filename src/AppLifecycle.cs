public static class AppLifecycle
{
    public static event Action<LifecycleEvent>? LifecycleChanged;

    /// <summary>
    /// A store of the database changed, such as the exclusions after a results window excluded a
    /// row.
    /// </summary>
    public static event Action? OnDatabaseEntityUpdated;
    /// <summary>
    /// The folder path always ends with a separator, so file names can be appended directly.
    /// </summary>
    private static readonly string applicationDirectory = DictionaryExtensions.GetAppDataDirectory() + @"\Mibetix.UninstallManager\";
    private static string statusText = string.Empty;

    /// <summary>
    /// Makes the window the program's main window: when it closes, every view model hears of it
    /// through LifecycleChanged.
    /// </summary>
    public static void WatchMainWindow(System.Windows.Window window)
    {
        window.Closed += (_, _) => LifecycleChanged?.Invoke(LifecycleEvent.Closed);
    }

    public static void RaiseDatabaseEntityUpdated() => OnDatabaseEntityUpdated?.Invoke();
}
