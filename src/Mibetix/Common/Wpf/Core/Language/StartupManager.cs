/*
 * Keeps two startup manager texts, an action caption and a permission failure message, as static
 * strings that any code can overwrite.
 */
namespace Mibetix.Common.Wpf.Core.Language;

public static class StartupManager
{
    public static string AddApplication           { get; set; } = "Add application";
    public static string StatusChangeFailure      { get; set; } = "Failed to change application startup status. Make sure you have sufficient permissions";
}
