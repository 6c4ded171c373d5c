/*
 * Lays out six 16-bit fields with 2-byte packing and fills them from a stream through
 * StreamStructs.Read. That call replaces the whole struct value at once.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential,
              Pack = 2)]
internal partial struct IconEntryHeader
{
    public ushort Reserved;
    public ushort Type;
    public ushort Count;
    public ushort Planes;
    public ushort BitCount;
    public ushort Padding;

    public IconEntryHeader(System.IO.Stream stream)
    {
        this = new IconEntryHeader();
        ReadFields(stream);
    }

    /// <summary>
    /// Reads the fields in order.
    /// </summary>
    public void ReadFields(System.IO.Stream stream) => this = StreamStructs.Read<IconEntryHeader>(stream);
}
