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

    public IconEntryHeader(System.IO.Stream a)
    {
        // Resetting this first gives every field a defined value before the stream read fills
        // them.
        this = new IconEntryHeader();
        bfi(a);
    }

    /// <summary>
    /// Reads the fields in order.
    /// </summary>
    public void bfi(System.IO.Stream a) => this = StreamStructs.Read<IconEntryHeader>(a);
}
