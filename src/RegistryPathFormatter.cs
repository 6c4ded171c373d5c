using Microsoft.Win32;

/// <summary>
/// Writes registry locations as Windows shows them.
/// </summary>
public static class RegistryPathFormatter
{
    /// <summary>
    /// The full name of a hive, for example HKEY_LOCAL_MACHINE.
    /// </summary>
    public static string FromId(RegistryHive registryHive) => registryHive switch
    {
        RegistryHive.ClassesRoot => "HKEY_CLASSES_ROOT",
        RegistryHive.CurrentUser => "HKEY_CURRENT_USER",
        RegistryHive.LocalMachine => "HKEY_LOCAL_MACHINE",
        RegistryHive.Users => "HKEY_USERS",
        RegistryHive.PerformanceData => "HKEY_PERFORMANCE_DATA",
        RegistryHive.CurrentConfig => "HKEY_CURRENT_CONFIG",
        _ => registryHive.ToString()
    };

    /// <summary>
    /// A key path as Windows shows it, without separators at either end.
    /// </summary>
    public static string FormatKeyPath(string registryKey) => registryKey.Trim('\\');
}
