#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Explorer integration of the DriveAnalyzer, switched in the integration window.
/// </summary>
public static class DriveAnalyzer
{
    public static bool IntegrateDriveContextMenu { get; set; }
}
}
