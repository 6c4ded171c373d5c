using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Builds the palette a picture is reduced to.
/// </summary>
public abstract class PageStore
{
    /// <summary>
    /// A palette of at most colours entries for the given pixels.
    /// </summary>
    public abstract Color[] BuildPalette(IEnumerable<Color> pixels, int colours);
}
