/*
 * Holds one display text per application as a public settable static property. Each default is the
 * property's own name after a dash and a space. Manager.GetValue only builds type names in the
 * Configuration namespace, so these values cannot be read through it.
 */
#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Language
{
public static class Application
{
        public static string DataShredder { get; set; } = "- DataShredder";
    public static string DriveCleaner { get; set; } = "- DriveCleaner";
    public static string DriveAnalyzer { get; set; } = "- DriveAnalyzer";
    public static string DuplicateFinder { get; set; } = "- DuplicateFinder";
    public static string FileRecovery { get; set; } = "- FileRecovery";
    public static string MalwareCleaner { get; set; } = "- MalwareCleaner";
    public static string PasswordManager { get; set; } = "- PasswordManager";
    public static string RegistryCleaner { get; set; } = "- RegistryCleaner";
    public static string SoftwareUpdater { get; set; } = "- SoftwareUpdater";
    public static string StartupManager { get; set; } = "- StartupManager";
    public static string SystemAssistant { get; set; } = "- SystemAssistant";
    public static string SystemManager { get; set; } = "- SystemManager";
    public static string SystemRepair { get; set; } = "- SystemRepair";
    public static string UninstallManager { get; set; } = "- UninstallManager";
}
}
