/*
 * Keeps the settings file under the data folder in step with the in-memory settings that
 * JsonSettings reads and writes. Load reads the file (or writes the current values when reading
 * fails), records a hash of the serialized settings and starts a watcher on the file. Each change
 * to the file triggers Load again. Save writes only when the serialized settings differ from that
 * hash or when force is set.
 */
using System;
using System.IO;
using System.Reflection;

namespace Mibetix.Common.Wpf.Core.Configuration
{
public static class Manager
{
    private static readonly string
        _configurationPath = DictionaryExtensions.GetDataFolder() + "- Configuration";

    private static FileSystemWatcher _configurationWatcher;
    private static string _configurationHash = string.Empty;
    private static readonly System.Threading.Lock _reloadLock = new();

    public static void Load()
    {
        UnsubscribeOnConfigurationChanged();

        // A failed load writes the current in-memory values with force, so a missing file is
        // created.
        if (!JsonSettings.TryLoad(_configurationPath, ConfigTypeResolver.Resolve(typeof(Manager))))
            Save(true);

        // Taken after loading, so a Save with nothing changed finds an equal hash and skips
        // writing.
        _configurationHash = HashCalculator.ComputeHash(JsonSettings.Serialize(ConfigTypeResolver.Resolve(typeof(Manager))) ?? string.Empty);

        // Watches the file's folder filtered to its name, for last-write changes only. A Save by
        // this process also changes the file and so triggers a reload of what was just written.
        _configurationWatcher = new FileSystemWatcher
        {
            Path = Path.GetDirectoryName(_configurationPath) ?? string.Empty,
            Filter = Path.GetFileName(_configurationPath),
            NotifyFilter = NotifyFilters.LastWrite
        };

        _configurationWatcher.Changed += OnConfigurationChanged;
        _configurationWatcher.EnableRaisingEvents = true;
    }

    public static void Apply()
    {
        SettingsApplier.ApplyCultures();
        SystemRefresher.Refresh();
    }

    public static void ApplyLicenseTypeChange()
    {
        SettingsApplier.ApplyLicenseType();
        SystemRefresher.Refresh();
    }

    public static void Save(bool force = false)
    {
        var configurationHash = HashCalculator.ComputeHash(JsonSettings.Serialize(ConfigTypeResolver.Resolve(typeof(Manager))) ?? string.Empty);

        // An empty recorded hash, as before the first Load, never counts as unchanged.
        if (force == false && !string.IsNullOrEmpty(_configurationHash) &&
            configurationHash.Equals(_configurationHash)) return;

        try
        {
            JsonSettings.Save(_configurationPath, ConfigTypeResolver.Resolve(typeof(Manager)));
            // The hash is updated only after a successful write, so after a failure the next Save
            // tries again.
            _configurationHash = configurationHash;
        }
        catch (Exception)
        {
            // ignored.
        }
    }

    /// <summary>
    /// Looks up a public static property by name within the Configuration namespace only; a missing
    /// type, a missing property or a value of another type gives default(T). For example, asking
    /// for an int from a bool property returns 0.
    /// </summary>
    public static T GetValue<T>(string className, string propertyName)
    {
        Type type = Type.GetType("Mibetix.Common.Wpf.Core.Configuration." + className);
        if (type == null) return default;

        PropertyInfo propertyInfo = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Static);
        return propertyInfo == null ? default : propertyInfo.GetValue(obj: null) is T value ? value : default;
    }

    private static void OnConfigurationChanged(object sender, FileSystemEventArgs fileSystemEventArgs)
    {
        try
        {
            // Runs on the watcher's thread pool thread, one reload at a time, so two events of one
            // write do not both replace the watcher. Reload errors are swallowed.
            lock (_reloadLock) Load();
        }
        catch (Exception)
        {
            // ignored.
        }
    }

    /// <summary>
    /// The old watcher is detached and disposed before Load creates a new one, so only one watcher
    /// raises events.
    /// </summary>
    private static void UnsubscribeOnConfigurationChanged()
    {
        if (_configurationWatcher == null) return;
        _configurationWatcher.Changed -= OnConfigurationChanged;
        _configurationWatcher.Dispose();
    }
}
}
