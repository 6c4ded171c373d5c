public static class AppLifecycle
{
    public static event Action<LifecycleEvent>? LifecycleChanged;
    /// <summary>
    /// The folder path always ends with a separator, so file names can be appended directly.
    /// </summary>
    private static readonly string applicationDirectory = DictionaryExtensions.GetAppDataDirectory() + @"\Mibetix.UninstallManager\";
    private static string statusText = string.Empty;
}
