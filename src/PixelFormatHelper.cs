using System.Drawing;
using System.Drawing.Imaging;

internal static class PixelFormatHelper
{
    /// <summary>
    /// The bits per pixel of a pixel format.
    /// </summary>
    internal static int FormatToBpp(PixelFormat format) => Image.GetPixelFormatSize(format);
}
