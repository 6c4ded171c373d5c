[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
internal partial struct IconDirectoryEntry
{
    /// <summary>
    /// Pack = 2 keeps these fields back to back: four bytes, two ushorts, a uint and a ushort, 14
    /// bytes in all.
    /// </summary>
    public byte Width;
    public byte Height;
    public byte ColorCount;
    public byte Reserved;
    public ushort Planes;
    public ushort BitCount;
    public uint BytesInResource;
    public ushort ImageOffset;

    public IconDirectoryEntry(System.IO.Stream stream)
      : this()
    {
        // Read replaces the whole struct, so every field comes from the stream.
        this.Read(stream);
    }

    /// <summary>
    /// Reads the fields in order.
    /// </summary>
    public void Read(System.IO.Stream stream) => this = StreamStructs.Read<IconDirectoryEntry>(stream);
}
