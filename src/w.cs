using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// BITMAPINFOHEADER, the 40-byte header of a DIB in an icon file. Its height counts the XOR and the
/// AND mask, so it is twice the image's.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct w
{
    public uint HeaderSize;

    /// <summary>
    /// The width in pixels.
    /// </summary>
    public int dtb;

    /// <summary>
    /// The height of both masks, twice the image's.
    /// </summary>
    public int r;

    /// <summary>
    /// The planes (1).
    /// </summary>
    public ushort P;

    /// <summary>
    /// The bits per pixel.
    /// </summary>
    public ushort X;

    public uint Compression;

    public uint ImageSize;

    public int HorizontalResolution;

    public int VerticalResolution;

    /// <summary>
    /// The colours used, the palette's length; 0 means none, or all for 8 bits or fewer.
    /// </summary>
    public uint M;

    public uint ColorsImportant;

    /// <summary>
    /// Writes the header.
    /// </summary>
    public readonly void dtd(Stream stream) => StreamStructs.Write(stream, this);

    /// <summary>
    /// 004's IconFileBase names the width and the write so.
    /// </summary>
    public readonly int dml => dtb;

    public readonly void dmn(Stream stream) => dtd(stream);
}
