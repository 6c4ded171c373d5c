using System.Runtime.InteropServices;

/// <summary>
/// Two views of user32's MONITORINFO (size, monitor rectangle, work rectangle r, flags), one per
/// title bar. They are classes so the native call fills the object the caller passes and reads back.
/// </summary>
public static class V
{
    /// <summary>
    /// The 006 title bar's view: dsx the size, r the work area.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public sealed class MonitorInfo
    {
        public int dsx;
        public MonitorArea monitor;
        public MonitorArea r;
        public int flags;
    }

    /// <summary>
    /// A rectangle in device pixels: p left, dsy top, r right, P bottom.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MonitorArea
    {
        public int p;
        public int dsy;
        public int r;
        public int P;
    }

    /// <summary>
    /// The 008 title bar's view: drn the size, r the work area.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public sealed class WindowPlacementInfo
    {
        public int drn;
        public MonitorRect monitor;
        public MonitorRect r;
        public int flags;
    }

    /// <summary>
    /// A rectangle in device pixels: p left, dro top, r right, P bottom.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MonitorRect
    {
        public int p;
        public int dro;
        public int r;
        public int P;
    }
}
