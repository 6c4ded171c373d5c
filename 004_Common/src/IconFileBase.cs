using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using A = PackedColor;
using bj = WordTriple;
using nl = StreamHeader;
using r = IconCompressionType;

internal abstract partial class IconFileBase
{
    protected BitmapInfoHeader
        imageInfo;

    protected A[]                   images = Array.Empty<A>();
    protected byte[]                xorMask = [];
    protected byte[]                andMask = [];
    public    abstract r            GetHeader();
    public    abstract void         WriteIconData(Stream stream, int index);
    public    abstract void         WriteIconData(Stream stream);

    /// <summary>
    /// Builds a single-image .ico file in memory: file header, one directory entry, then bitmap
    /// header, palette, XOR mask and AND mask, in that order.
    /// </summary>
    public virtual unsafe Icon Icon
    {
        get
        {
            using MemoryStream stream = new MemoryStream();

            bj fileHeader = bj.CreateIconHeader();
            fileHeader.Count = 1;
            fileHeader.Write(stream);

            nl entry = new nl
            {
                colorCount = (byte)imageInfo.ColorsUsed,
                height = (byte)(imageInfo.Height / 2),
                reserved = 0,
                width = (byte)imageInfo.Width,
                byteCount = (uint)(sizeof(BitmapInfoHeader) +
                             (sizeof(A) *
                              __nfef4f14c2d37f51004cec43e()) +
                             xorMask.Length +
                             andMask.Length),
                imageOffset = (uint)(sizeof(bj) + sizeof(nl)),
                bitCount = imageInfo.BitCount,
                planes = imageInfo.Planes
            };

            entry.Write(stream);

            stream.Seek(entry.imageOffset,
                        SeekOrigin.Begin);

            imageInfo.Write(stream);

            byte[] imageBytes = new byte[sizeof(A) * __nfef4f14c2d37f51004cec43e()];

            // The array is pinned so its raw struct bytes can be copied; the handle is freed even
            // if the copy throws.
            GCHandle handle = GCHandle.Alloc(images,
                                             GCHandleType.Pinned);

            try
            {
                Marshal.Copy(handle.AddrOfPinnedObject(),
                             imageBytes,
                             0,
                             imageBytes.Length);
            }
            finally
            {
                handle.Free();
            }

            stream.Write(imageBytes, 0, imageBytes.Length);
            stream.Write(xorMask, 0, xorMask.Length);
            stream.Write(andMask, 0, andMask.Length);

            // Rewound so the Icon constructor reads from the file header.
            stream.Position = 0L;

            return new Icon(stream,
                            entry.width,
                            entry.height);
        }
    }

    /// <summary>
    /// The palette's length.
    /// </summary>
    protected int __nfef4f14c2d37f51004cec43e() => images.Length;
}
