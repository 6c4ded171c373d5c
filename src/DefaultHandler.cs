public sealed class DefaultHandler : Clock
{
    /// <summary>
    /// All setup is left to the Clock base constructor.
    /// </summary>
    public DefaultHandler()
    {
    }

    /// <summary>
    /// The nearest entry: the one at the least distance in red, green and blue; the first of equals.
    /// </summary>
    public override int Match(System.Drawing.Color[] palette, System.Drawing.Color pixel)
    {
        int best = 0;
        int bestDistance = int.MaxValue;
        for (int i = 0; i < palette.Length; i++)
        {
            int red = palette[i].R - pixel.R;
            int green = palette[i].G - pixel.G;
            int blue = palette[i].B - pixel.B;
            int distance = red * red + green * green + blue * blue;
            if (distance < bestDistance)
            {
                best = i;
                bestDistance = distance;
            }
        }
        return best;
    }
}
