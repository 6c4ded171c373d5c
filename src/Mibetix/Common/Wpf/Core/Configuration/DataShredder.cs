#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
/// <summary>
/// Explorer integration of the DataShredder, switched in the integration window.
/// </summary>
public static class DataShredder
{
    public static bool IntegrateDriveContextMenu { get; set; }
    public static bool IntegrateFileContextMenu { get; set; }
    public static bool IntegrateFolderContextMenu { get; set; }
}
}
