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
        Assert.Equal(40, Marshal.SizeOf<V.MonitorInfo>());
        Assert.Equal(20, (int)Marshal.OffsetOf<V.MonitorInfo>(nameof(V.MonitorInfo.r)));
        Assert.Equal(40, Marshal.SizeOf<V.WindowPlacementInfo>());
        Assert.Equal(20, (int)Marshal.OffsetOf<V.WindowPlacementInfo>(nameof(V.WindowPlacementInfo.r)));

        // Size, monitor 0,0-1920,1080, work area 0,40-1920,1080 (a taskbar on top), primary.
        var native = Marshal.AllocHGlobal(40);
        try
        {
            Marshal.Copy(new[] { 40, 0, 0, 1920, 1080, 0, 40, 1920, 1080, 1 }, 0, native, 10);
            var info = Marshal.PtrToStructure<V.MonitorInfo>(native)!;
            var placement = Marshal.PtrToStructure<V.WindowPlacementInfo>(native)!;

            Assert.Equal((0, 40, 1920, 1080), (info.r.p, info.r.dsy, info.r.r, info.r.P));
            Assert.Equal((0, 40, 1920, 1080), (placement.r.p, placement.r.dro, placement.r.r, placement.r.P));
        }
        finally
        {
            Marshal.FreeHGlobal(native);
        }
    }
}
