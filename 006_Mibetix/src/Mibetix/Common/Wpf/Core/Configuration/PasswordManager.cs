#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Settings of the password manager: its Explorer integration and its synchronization.
/// </summary>
public static class PasswordManager
{
    public static bool IntegrateFileExtension { get; set; }
    public static bool IsSynchronizationEnabled { get; set; }
}
}
