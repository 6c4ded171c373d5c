using System.Drawing;

/// <summary>
/// Picks the palette entry a pixel is drawn with.
/// </summary>
public abstract class Clock
{
    public abstract int Match(Color[] palette, Color pixel);
}
