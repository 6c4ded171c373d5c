/*
 * Gives the program one shared fallback icon and a lock object.
 */
using System.Drawing.Imaging;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

public static class ImageResources
{
    /// <summary>
    /// The icon is decoded once, when the type is first used, at a size of 32 pixels.
    /// </summary>
    public static readonly System.Windows.Media.Imaging.BitmapSource DefaultIcon = ImageExtensions.FromEmbeddedResource(Local.ACTION_EXIT_PNG, DecodePixelUnits.Pixels, IconSize.Size32);
    private static readonly System.Threading.Lock _iconLock = new System.Threading.Lock();
}
