/*
 * Pins both MonitorStructs views to the Win32 MONITORINFO layout of a size field, the monitor
 * rectangle, the work rectangle and flags, which is ten 32-bit values in all. It also checks that
 * one native block gives the same work area through either view.
 */
using System.Runtime.InteropServices;
using Xunit;

/// <summary>
/// The title bars' maximise reads the work area from GetMonitorInfo through two views of MONITORINFO.
/// </summary>
public class TitleBarTests
{
    [Fact]
    public void Both_views_marshal_as_MONITORINFO_with_the_work_area_at_offset_20()
    {
        Assert.Equal(40, Marshal.SizeOf<MonitorStructs.MonitorInfo>());
        // The size field takes 4 bytes and the monitor rectangle 16, so the work area starts at
        // byte 20.
        Assert.Equal(20, (int)Marshal.OffsetOf<MonitorStructs.MonitorInfo>(nameof(MonitorStructs.MonitorInfo.workArea)));
        Assert.Equal(40, Marshal.SizeOf<MonitorStructs.WindowPlacementInfo>());
        Assert.Equal(20, (int)Marshal.OffsetOf<MonitorStructs.WindowPlacementInfo>(nameof(MonitorStructs.WindowPlacementInfo.workArea)));

        // Size, monitor 0,0-1920,1080, work area 0,40-1920,1080 (a taskbar on top), primary.
        var native = Marshal.AllocHGlobal(40);
        try
        {
            // Ten ints fill exactly the 40 bytes allocated.
            Marshal.Copy(new[] { 40, 0, 0, 1920, 1080, 0, 40, 1920, 1080, 1 }, 0, native, 10);
            var info = Marshal.PtrToStructure<MonitorStructs.MonitorInfo>(native)!;
            var placement = Marshal.PtrToStructure<MonitorStructs.WindowPlacementInfo>(native)!;

            Assert.Equal((0, 40, 1920, 1080), (info.workArea.left, info.workArea.top, info.workArea.right, info.workArea.bottom));
            Assert.Equal((0, 40, 1920, 1080), (placement.workArea.left, placement.workArea.top, placement.workArea.right, placement.workArea.bottom));
        }
        finally
        {
            Marshal.FreeHGlobal(native);
        }
    }
}
