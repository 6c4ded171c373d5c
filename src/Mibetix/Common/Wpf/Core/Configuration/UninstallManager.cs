/*
 * Three on/off settings as static properties, each true by default, readable through
 * Manager.GetValue.
 */
#pragma warning disable 1591

namespace Mibetix.Common.Wpf.Core.Configuration
{
public static class UninstallManager
{
    public static bool IsRestorePointCreationEnabled { get; set; } = true;
    public static bool IsTraceScanEnabled { get; set; } = true;
    public static bool IsTraceDeleteEnabled { get; set; } = true;
}
}
