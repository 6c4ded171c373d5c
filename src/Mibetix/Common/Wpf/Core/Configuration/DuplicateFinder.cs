#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Explorer integration of the DuplicateFinder, switched in the integration window.
/// </summary>
public static class DuplicateFinder
{
    public static bool IntegrateDriveContextMenu { get; set; }
    public static bool IntegrateFolderContextMenu { get; set; }
}
}
