/*
 * Base for icon images that keep a bitmap info header, a colour palette, and XOR and AND masks;
 * subclasses supply the header and data writers. The Icon property builds a one-image icon in
 * memory: a file header with count 1, one directory entry, then the info header, palette bytes and
 * both masks. It then loads that stream as a System.Drawing.Icon.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

internal abstract partial class IconFileBase
{
    protected BitmapInfoHeader
        imageInfo;

    protected PackedColor[]         palette = Array.Empty<PackedColor>();
    protected byte[]                xorMask = [];
    protected byte[]                andMask = [];
    public    abstract IconCompressionType GetHeader();
    public    abstract void         WriteIconData(Stream stream, int index);
    public    abstract void         WriteIconData(Stream stream);

    public virtual unsafe Icon Icon
    {
        get
        {
            using MemoryStream stream = new MemoryStream();

            WordTriple fileHeader = WordTriple.CreateIconHeader();
            fileHeader.Count = 1;
            fileHeader.Write(stream);

            // Height is halved because an icon's info header counts the XOR and AND masks
            // together. The byte casts keep only the low 8 bits, so a width of 256 is stored as 0.
            // byteCount adds the header, palette and both masks, and imageOffset puts the image
            // right after the single header and entry.
            StreamHeader entry = new StreamHeader
            {
                colorCount = (byte)imageInfo.ColorsUsed,
                height = (byte)(imageInfo.Height / 2),
                reserved = 0,
                width = (byte)imageInfo.Width,
                byteCount = (uint)(sizeof(BitmapInfoHeader) +
                             (sizeof(PackedColor) *
                              PaletteLength()) +
                             xorMask.Length +
                             andMask.Length),
                imageOffset = (uint)(sizeof(WordTriple) + sizeof(StreamHeader)),
                bitCount = imageInfo.BitCount,
                planes = imageInfo.Planes
            };

            entry.Write(stream);

            stream.Seek(entry.imageOffset,
                        SeekOrigin.Begin);

            imageInfo.Write(stream);

            byte[] paletteBytes = new byte[sizeof(PackedColor) * PaletteLength()];

            // Pins the palette so its raw bytes can be copied out; the finally block frees the pin
            // even if the copy throws.
            GCHandle handle = GCHandle.Alloc(palette,
                                             GCHandleType.Pinned);

            try
            {
                Marshal.Copy(handle.AddrOfPinnedObject(),
                             paletteBytes,
                             0,
                             paletteBytes.Length);
            }
            finally
            {
                handle.Free();
            }

            stream.Write(paletteBytes, 0, paletteBytes.Length);
            stream.Write(xorMask, 0, xorMask.Length);
            stream.Write(andMask, 0, andMask.Length);

            stream.Position = 0L;

            return new Icon(stream,
                            entry.width,
                            entry.height);
        }
    }

    /// <summary>
    /// The palette's length.
    /// </summary>
    protected int PaletteLength() => palette.Length;
}
