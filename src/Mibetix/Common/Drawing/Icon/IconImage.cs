using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Mibetix.Common.Drawing.Icon
{
/// <summary>
/// One image of an icon, kept as an icon file holds it (a DIB or a PNG) in a DefaultPresenter. A
/// bitmap is made only when one is set or a change of storage asks for it.
/// </summary>
public sealed class IconImage
{
    internal readonly DefaultPresenter image = new DefaultPresenter();

    /// <summary>
    /// The image's directory entry: as read from the file, else made from the header when a bitmap
    /// is set. Writing fills in its byte count and place.
    /// </summary>
    internal StreamHeader entry;

    private Color transparentColor = Color.Empty;

    public IconImage()
    {
    }

    internal IconImage(StreamHeader entry, byte[] bytes)
    {
        this.entry = entry;
        image.ReadImage(new MemoryStream(bytes));
    }

    public Size Size() => new Size(image.Header.Width, image.Header.Height / 2);

    public PixelFormat BitsPerPixel() => image.Header.BitCount switch
    {
        1 => PixelFormat.Format1bppIndexed,
        4 => PixelFormat.Format4bppIndexed,
        8 => PixelFormat.Format8bppIndexed,
        16 => PixelFormat.Format16bppRgb555,
        24 => PixelFormat.Format24bppRgb,
        _ => PixelFormat.Format32bppArgb
    };

    /// <summary>
    /// The colour the image was set with as its transparent one.
    /// </summary>
    public Color GetTransparentColor() => transparentColor;

    /// <summary>
    /// Stores the image as a PNG (made from the DIB drawn as an icon) or as a DIB (made from the
    /// PNG).
    /// </summary>
    public void Set(IconCompressionType compression)
    {
        if (compression == image.GetCompressionMode())
        {
            return;
        }
        if (compression == IconCompressionType.BMP)
        {
            using Bitmap decoded = new Bitmap(new MemoryStream(image.ImageData));
            Set(decoded, null, transparentColor);
            return;
        }
        using Bitmap bitmap = image.Icon.ToBitmap();
        MemoryStream png = new MemoryStream();
        bitmap.Save(png, ImageFormat.Png);
        image.ImageData = png.ToArray();
        image.Palette = [];
        image.MaskData = [];
        image.Header = image.Header with { BitCount = 32, ColorsUsed = 0 };
        image.format = IconCompressionType.PNG;
        entry = NewEntry();
    }

    /// <summary>
    /// Makes the image a DIB of the bitmap, at its depth and with its palette. A pixel is
    /// transparent in the AND mask where the mask is white, else (with no mask) where it has the
    /// transparent colour, or, when that colour is empty or transparent, where its alpha is 0.
    /// </summary>
    public void Set(Bitmap bitmap, Bitmap mask, Color transparentColor)
    {
        this.transparentColor = transparentColor;
        int width = bitmap.Width;
        int height = bitmap.Height;
        int bitsPerPixel = PixelFormatHelper.FormatToBpp(bitmap.PixelFormat);
        PixelFormat lockFormat = bitsPerPixel == 32 ? PixelFormat.Format32bppArgb : bitsPerPixel == 16 ? PixelFormat.Format16bppRgb555 : bitmap.PixelFormat;
        Color[] colours = (bitmap.PixelFormat & PixelFormat.Indexed) != 0 ? bitmap.Palette.Entries : [];
        // DIB rows run bottom-up.
        int stride = DefaultPresenter.Stride(width, bitsPerPixel);
        byte[] xorMask = new byte[stride * height];
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, lockFormat);
        for (int y = 0; y < height; y++)
        {
            Marshal.Copy(data.Scan0 + y * data.Stride, xorMask, (height - 1 - y) * stride, stride);
        }
        bitmap.UnlockBits(data);
        int maskStride = DefaultPresenter.Stride(width, 1);
        byte[] andMask = new byte[maskStride * height];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                Color pixel = bitmap.GetPixel(x, y);
                bool transparent = mask != null ? mask.GetPixel(x, y).GetBrightness() > 0.5f
                    : transparentColor.A != 0 ? pixel.ToArgb() == transparentColor.ToArgb()
                    : pixel.A == 0;
                if (transparent)
                {
                    andMask[(height - 1 - y) * maskStride + x / 8] |= (byte)(0x80 >> (x % 8));
                }
            }
        }
        image.Header = new BitmapInfoHeader { HeaderSize = 40, Width = width, Height = 2 * height, Planes = 1, BitCount = (ushort)bitsPerPixel, ColorsUsed = (uint)colours.Length };
        image.Palette = System.Array.ConvertAll(colours, colour => new PackedColor { Red = colour.R, Green = colour.G, Blue = colour.B });
        image.ImageData = xorMask;
        image.MaskData = andMask;
        image.format = IconCompressionType.BMP;
        entry = NewEntry();
    }

    /// <summary>
    /// The image's byte count in the file.
    /// </summary>
    internal int Length => image.Length;

    internal void Write(Stream stream) => image.WriteImage(stream, image.Length);

    /// <summary>
    /// A directory entry from the header, as IconBuilder.Icon makes one.
    /// </summary>
    private StreamHeader NewEntry() => new StreamHeader
    {
        width = (byte)image.Header.Width,
        height = (byte)(image.Header.Height / 2),
        colorCount = (byte)image.Header.ColorsUsed,
        planes = image.Header.Planes,
        bitCount = image.Header.BitCount
    };
}
}
