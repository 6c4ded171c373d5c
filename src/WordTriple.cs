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

    /// <summary>
    /// The header of a new icon file (ICONDIR): reserved 0, type 1, no images yet in Build.
    /// </summary>
    public static WordTriple adl() => new WordTriple(0, 1, 0);

    /// <summary>
    /// Writes the three fields in order.
    /// </summary>
    public readonly void adm(Stream s) => StreamStructs.Write(s, this);

    /// <summary>
    /// Reads the three fields in order.
    /// </summary>
    public void LoadStream(Stream s) => this = StreamStructs.Read<WordTriple>(s);

    /// <summary>
    /// 004's IconFileBase names adl, Build and adm so.
    /// </summary>
    public static WordTriple aae() => adl();

    public ushort aad { readonly get => Build; set => Build = value; }

    public readonly void aaf(Stream s) => adm(s);
}
