using System.Runtime.InteropServices;

/// <summary>
/// The user32 monitor calls of the title bars: the monitor a window is on and its work area.
/// </summary>
internal static class NativeMethods
{
    /// <summary>
    /// MonitorFromWindow: the monitor the window is on; flag 2 takes the nearest one.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "MonitorFromWindow")]
    public static extern IntPtr MonitorFromWindow(IntPtr window, int flags);

    /// <summary>
    /// GetMonitorInfo: fills the object it is given, whose size field is set first.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMonitorInfoW")]
    public static extern bool GetMonitorInfo(HandleRef monitor, [In, Out] MonitorStructs.MonitorInfo info);

    /// <summary>
    /// GetMonitorInfo under the other view of the structure.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMonitorInfoW")]
    public static extern bool GetMonitorInfo(HandleRef monitor, [In, Out] MonitorStructs.WindowPlacementInfo info);
}
