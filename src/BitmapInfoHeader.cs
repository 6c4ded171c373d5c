using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// BITMAPINFOHEADER, the 40-byte header of a DIB in an icon file. Its height counts the XOR and the
/// AND mask, so it is twice the image's.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct BitmapInfoHeader
{
    public uint HeaderSize;

    /// <summary>
    /// The width in pixels.
    /// </summary>
    public int Width;

    /// <summary>
    /// The height of both masks, twice the image's.
    /// </summary>
    public int Height;

    /// <summary>
    /// The planes (1).
    /// </summary>
    public ushort Planes;

    /// <summary>
    /// The bits per pixel.
    /// </summary>
    public ushort BitCount;

    public uint Compression;

    public uint ImageSize;

    public int HorizontalResolution;

    public int VerticalResolution;

    /// <summary>
    /// The colours used, the palette's length; 0 means none, or all for 8 bits or fewer.
    /// </summary>
    public uint ColorsUsed;

    public uint ColorsImportant;

    /// <summary>
    /// Writes the header.
    /// </summary>
    public readonly void Write(Stream stream) => StreamStructs.Write(stream, this);
}
