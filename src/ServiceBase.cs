using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/// <summary>
/// Reduces a 32-bit picture to fewer bits per pixel: to 24 bits by redrawing it, to 8 or 4 bits
/// with a palette of 256 or 16 colours from the PageStore, each pixel drawn with the entry the Clock
/// picks.
/// </summary>
public abstract class ServiceBase
{
    protected abstract PageStore Palettes { get; }

    protected abstract Clock Mapper { get; }

    public Bitmap Pixelate(Bitmap image, PixelFormat format)
    {
        Bitmap result = new Bitmap(image.Width, image.Height, format);
        if (format == PixelFormat.Format24bppRgb)
        {
            using Graphics graphics = Graphics.FromImage(result);
            graphics.DrawImage(image, 0, 0, image.Width, image.Height);
            return result;
        }
        List<Color> pixels = new List<Color>();
        for (int y = 0; y < image.Height; y++)
        {
            for (int x = 0; x < image.Width; x++)
            {
                pixels.Add(image.GetPixel(x, y));
            }
        }
        bool fourBits = format == PixelFormat.Format4bppIndexed;
        Color[] palette = Palettes.BuildPalette(pixels, fourBits ? 16 : 256);
        ColorPalette entries = result.Palette;
        palette.CopyTo(entries.Entries, 0);
        result.Palette = entries;
        BitmapData data = result.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, format);
        byte[] row = new byte[data.Stride];
        for (int y = 0; y < image.Height; y++)
        {
            System.Array.Clear(row);
            for (int x = 0; x < image.Width; x++)
            {
                int index = Mapper.Match(palette, pixels[y * image.Width + x]);
                // A 4-bit row holds two pixels a byte, the left one in the high half.
                row[fourBits ? x / 2 : x] |= (byte)(fourBits && x % 2 == 0 ? index << 4 : index);
            }
            Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
        }
        result.UnlockBits(data);
        return result;
    }
}
