using System.Windows.Media.Imaging;

/// <summary>
/// Pictures embedded in the program.
/// </summary>
public static class ImageExtensions
{
    /// <summary>
    /// Loads the manifest resource of that name as a frozen BitmapImage, decoded at the given size.
    /// </summary>
    public static BitmapImage FromEmbeddedResource(string resourceName, DecodePixelUnits units, IconSize size)
    {
        BitmapImage image = new BitmapImage();
        image.BeginInit();
        image.StreamSource = typeof(ImageExtensions).Assembly.GetManifestResourceStream(resourceName);
        image.CacheOption = BitmapCacheOption.OnLoad;
        image.DecodePixelWidth = (int)size;
        image.EndInit();
        image.Freeze();
        return image;
    }
}

/// <summary>
/// The unit of a decode size: pixels.
/// </summary>
public enum DecodePixelUnits
{
    Pixels
}

/// <summary>
/// A picture's side in pixels.
/// </summary>
public enum IconSize
{
    Size32 = 32
}
