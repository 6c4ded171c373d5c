using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct WordTriple
{
    public ushort Major;
    public ushort Minor;
    public ushort Build;

    /// <summary>
    /// Fields follow declaration order with two-byte packing, so the layout is three ushorts, six
    /// bytes in all.
    /// </summary>
    public WordTriple(ushort major, ushort minor, ushort build)
    {
        Major = major;
        Minor = minor;
        Build = build;
    }

    /// <summary>
    /// Chains to this() so every field starts at zero before LoadStream fills it from the stream.
    /// </summary>
    public WordTriple(Stream s) : this()
    {
        LoadStream(s);
    }
}
