using System.Runtime.InteropServices;
using BlockHeader = BitmapInfoHeader;
using PixelColor = PackedColor;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct Block
{
    public BlockHeader Header;

    /// <summary>
    /// Copied inline as 256 entries rather than as a pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public PixelColor[] Entries;
}
