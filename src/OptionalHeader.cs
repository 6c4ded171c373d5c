/*
 * Reads a 64-byte little-endian header from a stream into a struct whose sequential, 2-byte-packed
 * layout matches the read order: fourteen ushorts, an 8-byte block, two ushorts, a 20-byte block
 * and a uint. Read skips the rest of each block so the stream lands where the layout says.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct OptionalHeader
{
    public ushort headerSize;
    public ushort tableCount;
    public ushort tableOffset;
    public ushort entryCount;
    public ushort entrySize;
    public ushort flagsWord;
    public ushort minimumValue;
    public ushort maximumValue;
    public ushort stepValue;
    public ushort defaultValue;
    public ushort offsetWord;
    public ushort lengthWord;
    public ushort indexWord;
    public ushort countWord;
    public SmallBlock shortBlock;
    public ushort paddingWord;
    public ushort extraWord;
    public LargeBlock largeBlock;
    public uint totalSize;

    /// <summary>
    /// Size = 8 makes this struct 8 bytes wide though it declares one short; Read uses that size to
    /// skip 6 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [UnsafeValueType]
    public struct SmallBlock
    {
        public short firstElement;
    }

    /// <summary>
    /// Likewise 20 bytes wide, so Read skips 18 bytes after the first short.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [UnsafeValueType]
    public struct LargeBlock
    {
        public short firstElement;
    }

    public OptionalHeader(Stream stream)
    {
        this = default(OptionalHeader);
        Read(stream);
    }

    /// <summary>
    /// Reads the fields in order, little-endian; each block takes its full size, its first short
    /// kept.
    /// </summary>
    private void Read(Stream stream)
    {
        using var reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true);
        headerSize = reader.ReadUInt16();
        tableCount = reader.ReadUInt16();
        tableOffset = reader.ReadUInt16();
        entryCount = reader.ReadUInt16();
        entrySize = reader.ReadUInt16();
        flagsWord = reader.ReadUInt16();
        minimumValue = reader.ReadUInt16();
        maximumValue = reader.ReadUInt16();
        stepValue = reader.ReadUInt16();
        defaultValue = reader.ReadUInt16();
        offsetWord = reader.ReadUInt16();
        lengthWord = reader.ReadUInt16();
        indexWord = reader.ReadUInt16();
        countWord = reader.ReadUInt16();
        shortBlock.firstElement = reader.ReadInt16();
        // At the end of the stream ReadBytes returns fewer bytes instead of throwing, while the
        // ReadUInt16 and ReadUInt32 calls throw EndOfStreamException.
        reader.ReadBytes(Marshal.SizeOf<SmallBlock>() - sizeof(short));
        paddingWord = reader.ReadUInt16();
        extraWord = reader.ReadUInt16();
        largeBlock.firstElement = reader.ReadInt16();
        reader.ReadBytes(Marshal.SizeOf<LargeBlock>() - sizeof(short));
        // Starts at offset 60: 28 bytes of words, 8 and 20 for the blocks, and 4 for the two words
        // between them.
        totalSize = reader.ReadUInt32();
    }
}
