using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal abstract partial class IconBuilder
{
    /// <summary>
    /// The header is written straight after the stream header, so its size must match sizeof(BitmapInfoHeader)
    /// used in the offset below.
    /// </summary>
    protected BitmapInfoHeader header;

    protected PackedColor[] entries = Array.Empty<PackedColor>();

    protected byte[] imageData = Array.Empty<byte>();

    protected byte[] maskData = Array.Empty<byte>();

    public abstract IconCompressionType GetCompressionMode();

    public abstract void WriteImage(Stream stream, int size);

    public abstract void ReadImage(Stream stream);

    public virtual unsafe Icon Icon
    {
        get
        {
            MemoryStream memoryStream = new MemoryStream();
            WordTriple wordTriple = WordTriple.CreateIconHeader();
            wordTriple.Count = 1;
            wordTriple.Write(memoryStream);
            StreamHeader streamHeader = new StreamHeader
            {
                colorCount = (byte)this.header.ColorsUsed,
                height = (byte)(this.header.Height / 2u),
                reserved = 0,
                width = (byte)this.header.Width,
                byteCount = (uint)(sizeof(BitmapInfoHeader) + sizeof(PackedColor) * this.PaletteLength() + this.imageData.Length + this.maskData.Length),
                imageOffset = (uint)(sizeof(WordTriple) + sizeof(StreamHeader)),
                bitCount = this.header.BitCount,
                planes = this.header.Planes
            };
            streamHeader.Write(memoryStream);
            // Seeking to imageOffset places the header right after the WordTriple and StreamHeader,
            // whose combined size is imageOffset.
            memoryStream.Seek(streamHeader.imageOffset, SeekOrigin.Begin);
            this.header.Write(memoryStream);
            // The entries array is pinned so its raw bytes can be copied out unchanged in memory
            // layout order.
            byte[] array = new byte[sizeof(PackedColor) * this.PaletteLength()];
            GCHandle gchandle = GCHandle.Alloc(this.entries, GCHandleType.Pinned);
            Marshal.Copy(gchandle.AddrOfPinnedObject(), array, 0, array.Length);
            // Freed right after the copy; the array must not stay pinned longer than the copy
            // needs.
            gchandle.Free();
            memoryStream.Write(array, 0, array.Length);
            // Image data must follow the colour entries and the mask must come last, matching the
            // offset sum above.
            memoryStream.Write(this.imageData, 0, this.imageData.Length);
            memoryStream.Write(this.maskData, 0, this.maskData.Length);
            // Rewind so Icon reads from the start of the stream.
            memoryStream.Position = 0L;
            Icon result = new Icon(memoryStream, streamHeader.width, streamHeader.height);
            // The stream is disposed once the Icon has been constructed from it.
            memoryStream.Dispose();
            return result;
        }
    }

    /// <summary>
    /// The palette's length.
    /// </summary>
    protected int PaletteLength() => entries.Length;

    /// <summary>
    /// The parts of the image, for IconImage to fill from a bitmap and to read.
    /// </summary>
    internal BitmapInfoHeader Header { get => header; set => header = value; }

    internal PackedColor[] Palette { get => entries; set => entries = value; }

    internal byte[] ImageData { get => imageData; set => imageData = value; }

    internal byte[] MaskData { get => maskData; set => maskData = value; }
}
