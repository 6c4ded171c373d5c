using System.Runtime.InteropServices;

/// <summary>
/// Two views of user32's MONITORINFO (size, monitor rectangle, work rectangle, flags), one per
/// title bar. They are classes so the native call fills the object the caller passes and reads back.
/// </summary>
public static class MonitorStructs
{
    /// <summary>
    /// The App.Widgets title bar's view.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public sealed class MonitorInfo
    {
        public int size;
        public MonitorArea monitor;
        public MonitorArea workArea;
        public int flags;
    }

    /// <summary>
    /// A rectangle in device pixels.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MonitorArea
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// The ScanUi title bar's view.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public sealed class WindowPlacementInfo
    {
        public int size;
        public MonitorRect monitor;
        public MonitorRect workArea;
        public int flags;
    }

    /// <summary>
    /// A rectangle in device pixels.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MonitorRect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
