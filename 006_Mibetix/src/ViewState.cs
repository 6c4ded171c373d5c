using System;
using System.Runtime.InteropServices;

/// <summary>
/// Pack 1 adds no padding, and the IntPtr fields make the size differ between 32- and 64-bit
/// processes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ViewState
{
	public bool IsVisible;

	public uint Width;

	public uint Height;

	public IntPtr Stride;

	public IntPtr Origin;
}
