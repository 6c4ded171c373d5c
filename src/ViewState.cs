using System;
using System.Runtime.InteropServices;

/// <summary>
/// ICONINFO, as GetIconInfo fills it. The default packing aligns the handles as the native struct
/// does: in a 64-bit process Stride and Origin sit at 16 and 24, after four bytes of padding.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct ViewState
{
	public bool IsVisible;

	public uint Width;

	public uint Height;

	public IntPtr Stride;

	public IntPtr Origin;
}
