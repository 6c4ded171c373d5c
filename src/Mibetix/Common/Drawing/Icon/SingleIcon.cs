/*
 * Holds a list of icon images, each with its own size and color depth. Images come from bitmaps,
 * Windows icon handles or icon streams, and the list can be written back out as icon data. Bitmaps
 * go through AddBitmap, which refuses a second image with the same size and bits per pixel and
 * refuses any side over 256 pixels. AddFromBitmapSizes clears the list and rebuilds it from one
 * 32-bit ARGB image as scaled and reduced-depth copies. Reading and writing go through
 * DefaultCommand. The Icon property writes the list into a MemoryStream and builds a
 * System.Drawing.Icon from it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Mibetix.Common.Drawing.Icon
{
public sealed class SingleIcon : IEnumerable<IconImage>
{
/// <summary>
/// Reads the owner's images by position and asks GetImageCount at every step instead of keeping a
/// snapshot, so each MoveNext sees the list as it is at that moment.
/// </summary>
[System.Serializable]
    public struct Enumerator : IEnumerator<IconImage>

    {
        [System.NonSerialized]
        private readonly SingleIcon _owner;
        private int _index;
        [System.NonSerialized]
        private IconImage _current;
        /// <summary>
        /// Starts before the first image: index 0 and no current image until MoveNext runs.
        /// </summary>
        internal Enumerator(SingleIcon owner)
        {
            _owner = owner;
            _index = 0;
            _current = null;
        }
        public readonly IconImage Current
        {
            get
            {
                // Before the first MoveNext and after the last one, _current is null, so Current
                // returns a new empty IconImage rather than null.
                return _current ?? new IconImage();
            }
        }
        public readonly void Dispose()
        {
        }
        public bool MoveNext()
        {
            if (_index < _owner.GetImageCount())
            {
                _current = _owner [_index];
                _index++;
                return true;
            }
            // Moves the index past the end so a repeated MoveNext still returns false; for a
            // three-image icon it becomes 4.
            _index = _owner.GetImageCount() + 1;
            _current = null;
            return false;
        }
        readonly object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }
        /// <summary>
        /// Reachable only through the IEnumerator interface, and returns to the state the
        /// constructor sets.
        /// </summary>
        void IEnumerator.Reset()
        {
            _index = 0;
            _current = null;
        }
    }
    /// <summary>
    /// The Name setter turns null into an empty string, but the internal constructor stores its
    /// argument as given.
    /// </summary>
    private string name = string.Empty;
    /// <summary>
    /// A position in this list is the index used by the indexer, RemoveImage and the enumerator;
    /// CopyFrom can replace this list with another icon's list object.
    /// </summary>
    private List<IconImage> _iconList = new List<IconImage>();


    internal SingleIcon(string name)
    {
        this.name = name;
    }

    public int GetImageCount()
    {
        return _iconList.Count;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value ?? string.Empty;
        }
    }

    public System.Drawing.Icon Icon
    {
        get
        {
            // With no images nothing is written and null is returned.
            if (_iconList.Count == 0)
            {
                return null;
            }
            MemoryStream stream = new MemoryStream();
            SaveToStream(stream);
            // Rewinds after writing so the Icon constructor reads the data from the start.
            stream.Position = 0;
            return new System.Drawing.Icon(stream);
        }
    }

    public void Clear()
    {
        _iconList.Clear();
    }

    public IconImage RemoveImage(int index)
    {
        // An out-of-range index returns null and removes nothing, so index 3 on a three-image icon
        // gives null.
        if (index < 0 || index >= _iconList.Count)
        {
            return null;
        }
        IconImage result = _iconList [index];
        _iconList.RemoveAt(index);
        return result;
    }

    public IEnumerator<IconImage> GetEnumerator()
    {
        return new Enumerator(this);
    }


    public void LoadFromFile(string inputPath)
    {
        // The file is opened read-only and closed in finally, so the handle is released even when
        // LoadFromStream throws.
        FileStream fileStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read);
        try
        {
            LoadFromStream(fileStream);
        }
        finally
        {
            if (fileStream != null)
            {
                fileStream.Close();
            }
        }
    }

    public void LoadFromStream(Stream stream)
    {
        DefaultCommand ico = new DefaultCommand();
        // Data that DefaultCommand rejects raises a plain Exception before this icon is changed.
        if (ico.IsValid(stream) == false)
        {
            throw new System.Exception("Invalid icon!");
        }
        IconCollection iconList = ico.Read(stream);
        // An empty read leaves the icon untouched; otherwise the images are added after those
        // already held, and the list is not cleared first.
        if (iconList.Count < 1)
        {
            return;
        }
        AddImage(iconList [0]);
    }

    public void SaveToFile(string outputPath)
    {
        // FileMode.Create replaces any existing file at the path; the stream is closed in finally
        // even if writing fails.
        FileStream fileStream = new FileStream(outputPath, FileMode.Create, FileAccess.ReadWrite);
        try
        {
            SaveToStream(fileStream);
        }
        finally
        {
            if (fileStream != null)
            {
                fileStream.Close();
            }
        }
    }

    public void SaveToStream(Stream stream)
    {
        new DefaultCommand().Write(new IconCollection(this), stream);
    }


    public IconImage AddFromBitmap(Bitmap image)
    {
        // Both 32-bit ARGB layouts keep their own alpha, so the key is Color.Transparent, and a
        // bitmap decoded from PNG is also marked for PNG compression.
        if (image.PixelFormat == PixelFormat.Format32bppArgb || image.PixelFormat == PixelFormat.Format32bppPArgb)
        {
            IconImage result = AddBitmap(image, null, Color.Transparent);
            if (image.RawFormat.Guid == ImageFormat.Png.Guid)
            {
                result.Set(IconCompressionType.PNG);
            }
            return result;
        }
        else
        {
            // Without alpha, the color at pixel (0, 0) becomes the transparency key: for a 24-bit
            // image with a white top-left corner, white is the key.
            return AddBitmap(image, null, image.GetPixel(0, 0));
        }
    }

    public IconImage AddFromBitmapKeyed(Bitmap image, Color transparentColor)
    {
        return AddBitmap(image, null, transparentColor);
    }

    public IconImage AddFromBitmapWithMask(Bitmap image, Bitmap maskImage)
    {
        return AddBitmap(image, maskImage, Color.Empty);
    }

    /// <summary>
    /// Size and depth together form the key: a 32x32 32-bit image and a 32x32 8-bit image can
    /// coexist, but a second 32x32 32-bit image throws.
    /// </summary>
    private IconImage AddBitmap(Bitmap image, Bitmap maskImage, Color transparentColor)
    {
        if (Index(image.Size, PixelFormatHelper.FormatToBpp(image.PixelFormat)) != -1)
        {
            throw new System.Exception("Image already exists!");
        }
        // A side over 256 is refused, so 256x256 passes and 257x16 throws.
        if (image.Width > 256 || image.Height > 256)
        {
            throw new System.Exception("Icon dimensions can't be greater than 256x256!");
        }
        IconImage result = new IconImage();
        result.Set(image, maskImage, transparentColor);
        _iconList.Add(result);
        return result;
    }

    public IconImage AddFromIcon(System.Drawing.Icon icon)
    {
        ViewState iconInfo;
        // The bitmap from iconInfo.MaskBitmap is passed as the mask for the one from iconInfo.ColorBitmap.
        if (IconNativeMethods.GetIconInfo(icon.Handle, out iconInfo) == false)
        {
            throw new System.Exception("Couldn't get icon info!");
        }
        // These start as null so that, if FromHbitmap throws, the finally block disposes only what
        // was created.
        Bitmap bitmap = null;
        Bitmap bitmap2 = null;
        try
        {
            bitmap = Image.FromHbitmap(iconInfo.ColorBitmap);
            bitmap2 = Image.FromHbitmap(iconInfo.MaskBitmap);
            // A 32-bit color bitmap goes through Icon.ToBitmap keyed on transparency instead of
            // the mask pair, so its alpha channel is kept.
            if (PixelFormatHelper.FormatToBpp(bitmap.PixelFormat) == 32)
            {
                return AddFromBitmapKeyed(icon.ToBitmap(), Color.Transparent);
            }
            // Lower depths keep the icon's own mask bitmap, so no color key is passed.
            return AddBitmap(bitmap, bitmap2, Color.Empty);
        }
        finally
        {
            // Both bitmaps and the handles GetIconInfo made are released on every path, including
            // the early 32-bit return.
            bitmap?.Dispose();
            bitmap2?.Dispose();
            IconNativeMethods.DeleteObject(iconInfo.ColorBitmap);
            IconNativeMethods.DeleteObject(iconInfo.MaskBitmap);
        }
    }

    public void ImportFromFile(string file)
    {
        // Replaces every current image with the real-size image plus the standard 48, 32 and 16
        // pixel images and their 24-bit variants.
        LoadFromFileWithOptions(file, IconSaveOptions.RealSize | IconSaveOptions.StandardSizes | IconSaveOptions.StandardSizes24Bpp);
    }

    public void LoadFromFileWithOptions(string file, IconSaveOptions options)
    {
        // The decoded image is disposed in finally, even when AddFromBitmapSizes refuses its
        // format.
        Bitmap image = (Bitmap) Image.FromFile(file) ?? throw new System.Exception("Invalid icon!");
        try
        {
            AddFromBitmapSizes(image, options);
        }
        finally
        {
            image.Dispose();
        }
    }

    public void ImportFromBitmap(Bitmap image)
    {
        AddFromBitmapSizes(image, IconSaveOptions.RealSize | IconSaveOptions.StandardSizes | IconSaveOptions.StandardSizes24Bpp);
    }

    public void AddFromBitmapSizes(Bitmap image, IconSaveOptions options)
    {
        // Holds the last base image added for a size; its transparent color keys the reduced-depth
        // copies, and those copies are skipped while it is null.
        IconImage biggestOne = null;
        ServiceBinding iconCreator = new ServiceBinding();
        // Only Format32bppArgb passes, not the premultiplied format that AddFromBitmap also
        // accepts; because this check runs before Clear, a refused image leaves the current images
        // in place.
        if (image.PixelFormat != PixelFormat.Format32bppArgb)
        {
            throw new System.Exception("Icon creator expects the image to be 32BPP Argb!");
        }
        _iconList.Clear();
        // The real-size image never sets biggestOne, so on its own it enables no reduced-depth
        // copies.
        if ((options & IconSaveOptions.RealSize) == IconSaveOptions.RealSize)
        {
            AddFromBitmap(image);
        }
        // A size that RealSize added already is taken as it is, since each size and depth is kept
        // once.
        IconImage AddSize(Bitmap bitmap) => Index(bitmap.Size, PixelFormatHelper.FormatToBpp(bitmap.PixelFormat)) is int index and not -1 ? _iconList [index] : AddFromBitmap(bitmap);
        // Sizes go from largest to smallest: 64 (extended), 48, 32, 24 (extended), 16. biggestOne
        // carries over between sizes, so with StandardSizes but not ExtendedSizes, the 24-pixel
        // variants are keyed on the 32-pixel image's color.
        if ((options & IconSaveOptions.ExtendedSizes) == IconSaveOptions.ExtendedSizes)
        {
            Bitmap bitmap = new Bitmap(image, 64, 64);
            biggestOne = AddSize(bitmap);
            bitmap.Dispose();
        }
        // Made whatever the flags: with ExtendedSizes and StandardSizes24Bpp but not
        // StandardSizes, a 48-pixel 24-bit image is still added, keyed on the 64-pixel image's
        // color.
        Bitmap bitmap2 = new Bitmap(image, 48, 48);
        if ((options & IconSaveOptions.StandardSizes) == IconSaveOptions.StandardSizes)
        {
            biggestOne = AddSize(bitmap2);
        }
        if ((options & IconSaveOptions.StandardSizes24Bpp) == IconSaveOptions.StandardSizes24Bpp && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format24bppRgb), biggestOne.GetTransparentColor());
        }
        if ((options & IconSaveOptions.StandardSizes256Colors) == IconSaveOptions.StandardSizes256Colors && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format8bppIndexed), biggestOne.GetTransparentColor());
        }
        bitmap2.Dispose();
        bitmap2 = new Bitmap(image, 32, 32);
        if ((options & IconSaveOptions.StandardSizes) == IconSaveOptions.StandardSizes)
        {
            biggestOne = AddSize(bitmap2);
        }
        if ((options & IconSaveOptions.StandardSizes24Bpp) == IconSaveOptions.StandardSizes24Bpp && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format24bppRgb), biggestOne.GetTransparentColor());
        }
        if ((options & IconSaveOptions.StandardSizes256Colors) == IconSaveOptions.StandardSizes256Colors && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format8bppIndexed), biggestOne.GetTransparentColor());
        }
        // 16-color copies start at 32 pixels; none are made at 48 or 64.
        if ((options & IconSaveOptions.Sizes16Colors) == IconSaveOptions.Sizes16Colors && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format4bppIndexed), biggestOne.GetTransparentColor());
        }
        bitmap2.Dispose();
        bitmap2 = new Bitmap(image, 24, 24);
        if ((options & IconSaveOptions.ExtendedSizes) == IconSaveOptions.ExtendedSizes)
        {
            biggestOne = AddSize(bitmap2);
        }
        if ((options & IconSaveOptions.ExtendedSizes24Bpp) == IconSaveOptions.ExtendedSizes24Bpp && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format24bppRgb), biggestOne.GetTransparentColor());
        }
        if ((options & IconSaveOptions.ExtendedSizes256Colors) == IconSaveOptions.ExtendedSizes256Colors && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format8bppIndexed), biggestOne.GetTransparentColor());
        }
        if ((options & IconSaveOptions.Sizes16Colors) == IconSaveOptions.Sizes16Colors && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format4bppIndexed), biggestOne.GetTransparentColor());
        }
        bitmap2.Dispose();
        bitmap2 = new Bitmap(image, 16, 16);
        if ((options & IconSaveOptions.StandardSizes) == IconSaveOptions.StandardSizes)
        {
            biggestOne = AddSize(bitmap2);
        }
        if ((options & IconSaveOptions.StandardSizes24Bpp) == IconSaveOptions.StandardSizes24Bpp && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format24bppRgb), biggestOne.GetTransparentColor());
        }
        if ((options & IconSaveOptions.StandardSizes256Colors) == IconSaveOptions.StandardSizes256Colors && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format8bppIndexed), biggestOne.GetTransparentColor());
        }
        if ((options & IconSaveOptions.Sizes16Colors) == IconSaveOptions.Sizes16Colors && biggestOne != null)
        {
            AddFromBitmapKeyed(iconCreator.Pixelate(bitmap2, PixelFormat.Format4bppIndexed), biggestOne.GetTransparentColor());
        }
        bitmap2.Dispose();
    }

    /// <summary>
    /// Appends without the duplicate check and the 256-pixel limit that AddBitmap applies.
    /// </summary>
    internal IconImage AddImage(IconImage icon)
    {
        _iconList.Add(icon);
        return icon;
    }

    /// <summary>
    /// Appends the images of another icon, as LoadFromStream does with the first icon it reads.
    /// </summary>
    internal void AddImage(SingleIcon icon)
    {
        _iconList.AddRange(icon._iconList);
    }

    /// <summary>
    /// Takes the other icon's list object itself, so afterwards both icons share one list and a
    /// change made through either shows in both.
    /// </summary>
    internal void CopyFrom(SingleIcon icon)
    {
        name = icon.Name;
        _iconList = icon._iconList;
    }


    /// <summary>
    /// Linear search that returns the first image matching both size and bits per pixel, or -1 if
    /// none does; AddBitmap and AddFromBitmapSizes use it as their duplicate test.
    /// </summary>
    private int Index(Size imageSize, int bpp)
    {
        for (int i = 0; i < GetImageCount(); i++)
        {
            if (this [i].Size() == imageSize && PixelFormatHelper.FormatToBpp(this [i].BitsPerPixel()) == bpp)
            {
                return i;
            }
        }
        return -1;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public override string ToString()
    {
        return Name;
    }

    /// <summary>
    /// Unlike RemoveImage, an out-of-range index throws here, as List&lt;T&gt; does.
    /// </summary>
    public IconImage this [int index]
    {
        get
        {
            return _iconList [index];
        }
    }
}
}
