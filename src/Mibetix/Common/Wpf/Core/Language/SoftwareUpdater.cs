/*
 * Holds the update screen's button captions, status word and progress message as static strings
 * with English defaults, each replaceable at runtime through its public setter.
 */
namespace Mibetix.Common.Wpf.Core.Language;

public static class SoftwareUpdater
{
    public static string AvailableUpdates { get; set; } = "Available updates";
    public static string Update           { get; set; } = "Update";
    public static string UpdateAll        { get; set; } = "Update all";
    public static string Updating         { get; set; } = "Updating";
    public static string UpdatingDescription { get; set; } = "Mibetix UninstallManager is automatically updating your system software. Please wait";
}
