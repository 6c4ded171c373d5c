/*
 * Lays out a bitmap info header followed inline by 256 packed colors, with 2-byte packing.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct Block
{
    public BitmapInfoHeader Header;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public PackedColor[] Entries;
}
