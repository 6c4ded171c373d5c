/*
 * Four-byte pixel stored blue, green, red, alpha with no padding; SetRgb leaves Alpha unchanged.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedColor
{
    public byte Blue;
    public byte Green;
    public byte Red;
    public byte Alpha;

    //Methods
    public void SetRgb(byte aRed, byte aGreen, byte aBlue)
    {
        Red = aRed;
        Green = aGreen;
        Blue = aBlue;
    }
}
