using System;
using System.Runtime.InteropServices;

/// <summary>
/// ICONINFO, as GetIconInfo fills it. The default packing aligns the handles as the native struct
/// does: in a 64-bit process the two bitmaps sit at 16 and 24, after four bytes of padding.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct ViewState
{
	public bool IsIcon;

	public uint HotspotX;

	public uint HotspotY;

	public IntPtr MaskBitmap;

	public IntPtr ColorBitmap;
}
