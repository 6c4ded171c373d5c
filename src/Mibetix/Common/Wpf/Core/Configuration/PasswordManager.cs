#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Settings of the password manager: the database it last opened, its Explorer integration and its
/// synchronization.
/// </summary>
public static class PasswordManager
{
    public static string LastDatabasePath { get; set; } = string.Empty;
    public static bool IntegrateFileExtension { get; set; }
    public static bool IsSynchronizationEnabled { get; set; }
}
}
