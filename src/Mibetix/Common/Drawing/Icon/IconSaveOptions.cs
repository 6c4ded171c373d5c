namespace Mibetix.Common.Drawing.Icon
{
/// <summary>
/// The images SingleIcon builds from one bitmap: the bitmap as it is, the standard sizes (48, 32,
/// 16) and the extended ones (64, 24), each in full colour, 24 bits or 256 colours, and 16 colours.
/// </summary>
[System.Flags]
public enum IconSaveOptions
{
    RealSize = 1,
    StandardSizes = 2,
    StandardSizes24Bpp = 4,
    StandardSizes256Colors = 8,
    ExtendedSizes = 16,
    ExtendedSizes24Bpp = 32,
    ExtendedSizes256Colors = 64,
    Sizes16Colors = 128
}
}
