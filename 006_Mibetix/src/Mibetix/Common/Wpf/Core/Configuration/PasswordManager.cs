#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Explorer integration of the password manager, switched in the integration window.
/// </summary>
public static class PasswordManager
{
    public static bool IntegrateFileExtension { get; set; }
}
}
