using System.Windows.Media.Imaging;


public static class ApplicationIcons
{
    /// <summary>
    /// Built once when the class is first used; every caller shares the same bitmap.
    /// </summary>
    public static readonly BitmapSource ApplicationIcon = ImageExtensions.FromEmbeddedResource("_DiskCleaner.Images.icon-delete.png", DecodePixelUnits.Pixels, IconSize.Size32);
    
    private static readonly Lock _locker = new();
}
