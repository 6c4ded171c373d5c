[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
internal unsafe partial struct DosHeader
{
    /// <summary>
    /// Fields follow the 64-byte MS-DOS executable header in file order: 30 two-byte values,
    /// counting both fixed arrays, then one four-byte offset. Pack = 2 keeps padding from shifting
    /// them.
    /// </summary>
    public ushort Signature;
    public ushort LastPageBytes;
    public ushort PageCount;
    public ushort RelocationCount;
    public ushort HeaderParagraphs;
    public ushort MinAllocParagraphs;
    public ushort MaxAllocParagraphs;
    public ushort InitialStackSegment;
    public ushort InitialStackPointer;
    public ushort Checksum;
    public ushort InitialInstructionPointer;
    public ushort InitialCodeSegment;
    public ushort RelocationTableOffset;
    public ushort OverlayNumber;
    public fixed short Reserved[4];
    public ushort OemIdentifier;
    public ushort OemInformation;
    public fixed short ReservedExtension[10];
    /// <summary>
    /// At byte 60, the file offset of the newer executable header that follows the DOS stub.
    /// </summary>
    public uint NewHeaderOffset;

    public DosHeader(System.IO.Stream stream)
      : this()
    {
        // this() zeroes every field first; Read then replaces the whole struct with what the
        // stream yields.
        this.Read(stream);
    }

    /// <summary>
    /// Reads the fields in order.
    /// </summary>
    public void Read(System.IO.Stream stream) => this = StreamStructs.Read<DosHeader>(stream);
}
