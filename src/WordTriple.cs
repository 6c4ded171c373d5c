using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct WordTriple
{
    public ushort Reserved;
    public ushort Type;
    public ushort Count;

    /// <summary>
    /// Fields follow declaration order with two-byte packing, so the layout is three ushorts, six
    /// bytes in all.
    /// </summary>
    public WordTriple(ushort reserved, ushort type, ushort count)
    {
        Reserved = reserved;
        Type = type;
        Count = count;
    }

    /// <summary>
    /// Chains to this() so every field starts at zero before LoadStream fills it from the stream.
    /// </summary>
    public WordTriple(Stream s) : this()
    {
        LoadStream(s);
    }

    /// <summary>
    /// The header of a new icon file (ICONDIR): reserved 0, type 1, no images yet in Count.
    /// </summary>
    public static WordTriple CreateIconHeader() => new WordTriple(0, 1, 0);

    /// <summary>
    /// Writes the three fields in order.
    /// </summary>
    public readonly void Write(Stream s) => StreamStructs.Write(s, this);

    /// <summary>
    /// Reads the three fields in order.
    /// </summary>
    public void LoadStream(Stream s) => this = StreamStructs.Read<WordTriple>(s);
}
