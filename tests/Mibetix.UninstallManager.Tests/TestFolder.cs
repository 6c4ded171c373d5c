using System.Runtime.CompilerServices;
using Xunit;

// The settings, the texts and the command line are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points the user's application data folder at a temporary folder of this test run, before the
/// program reads it, and writes the program's files the way an editor or an installer would.
/// </summary>
internal static class TestFolder
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "Mibetix.UninstallManager.Tests", Guid.NewGuid().ToString("N"));

    [ModuleInitializer]
    internal static void Initialize()
    {
        Directory.CreateDirectory(Root);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
    }

    public static string DataFolder => DictionaryExtensions.GetDataFolder();

    public static string SettingsFile => DataFolder + "- Configuration";

    public static string LanguageFile(string language) => Path.Combine(DataFolder, "Languages", language + ".json");

    /// <summary>
    /// Replaces the file in one step, so that the settings watcher never reads it half written.
    /// </summary>
    public static void Replace(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path + ".new", text);
        File.Move(path + ".new", path, true);
    }

    public static void Remove(string path)
    {
        if (File.Exists(path)) File.Delete(path);
    }

    /// <summary>
    /// Lets a reload that an earlier write started finish before a test changes the settings, or
    /// sets settings that its run reads.
    /// </summary>
    public static void Settle() => Thread.Sleep(300);

    /// <summary>
    /// Points the application data folder at a new folder of its own until disposed; the program's
    /// data folder in it does not exist yet.
    /// </summary>
    public static IDisposable OwnDataFolder()
    {
        string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME")!;
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(Root, Guid.NewGuid().ToString("N"))).FullName);
        return new Restore(() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous));
    }

    private sealed class Restore(Action restore) : IDisposable
    {
        public void Dispose() => restore();
    }
}
