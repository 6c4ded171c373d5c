using System.IO;

namespace Mibetix.Common.Wpf.Core.Extensions;

/// <summary>
/// A drive as the drive analyzer shows it.
/// </summary>
public static class DriveExtensions
{
    /// <summary>
    /// The volume label, or the drive type when the volume has none.
    /// </summary>
    public static string GetDisplayName(this DriveInfo drive) =>
        string.IsNullOrEmpty(drive.VolumeLabel) ? drive.DriveType.ToString() : drive.VolumeLabel;

    /// <summary>
    /// The free space the current user may use.
    /// </summary>
    public static long GetAvailableSpace(this DriveInfo drive) => drive.AvailableFreeSpace;
}
