using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ArchiveHeader
{
    public ushort Version;

    public ushort Flags;

    public uint Length;

    public ArchiveTrailer[] Entries;

    /// <summary>
    /// Inicializa la cabecera a partir de un flujo de datos.
    /// </summary>
    /// <param name="s">Flujo de datos de la cabecera.</param>
    public ArchiveHeader(System.IO.Stream s)
    {
        Entries = System.Array.Empty<ArchiveTrailer>();
        // Resets every field, Entries included, before Initialize reads the stream.
        this = default;

        // Initialize fills the fields from the stream after the reset above.
        Initialize(s);
    }
}
