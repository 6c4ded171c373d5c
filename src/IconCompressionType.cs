/// <summary>
/// How an image of an icon file is stored: a DIB (header, palette, XOR and AND masks) or a PNG.
/// </summary>
public enum IconCompressionType
{
    BMP,
    PNG
}
