using System.Windows.Media.Imaging;


public static class ApplicationIcons
{
    /// <summary>
    /// Built once when the class is first used; every caller shares the same bitmap.
    /// </summary>
    public static readonly BitmapSource ApplicationIcon = ImageHelpers.CreateImage("_DiskCleaner.Images.icon-delete.png", LogicalOperatorTypes.Or, ImageSizeTypes.Size32);
    
    private static readonly Lock _locker = new();
}
