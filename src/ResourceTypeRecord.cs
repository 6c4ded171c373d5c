using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ResourceTypeRecord
{
    public ushort Version;

    public ushort Flags;

    public uint Length;

    public ArchiveTrailer[] Entries;

    /// <summary>
    /// Inicializa la cabecera a partir de un flujo de datos.
    /// </summary>
    /// <param name="s">Flujo de datos de la cabecera.</param>
    public ResourceTypeRecord(System.IO.Stream s)
    {
        Entries = System.Array.Empty<ArchiveTrailer>();
        // Resets every field, Entries included, before Initialize reads the stream.
        this = default;

        // Initialize fills the fields from the stream after the reset above.
        Initialize(s);
    }

    /// <summary>
    /// Reads the fields in order, then as many entries as Flags counts: the layout of
    /// ArchiveDirectory (an NE resource type record).
    /// </summary>
    public void Initialize(System.IO.Stream s)
    {
        Version = StreamStructs.Read<ushort>(s);
        Flags = StreamStructs.Read<ushort>(s);
        Length = StreamStructs.Read<uint>(s);
        Entries = StreamStructs.Read<ArchiveTrailer>(s, Flags);
    }
}
