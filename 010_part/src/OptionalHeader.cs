using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct OptionalHeader
{
    /// <summary>
    /// Sequential layout with Pack = 2 makes field order and size the byte layout; reordering or
    /// retyping a field shifts every later offset.
    /// </summary>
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
    /// Size = 8 reserves eight bytes though only the first short is declared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [UnsafeValueType]
    public struct SmallBlock
    {
        public short firstElement;
    }

    /// <summary>
    /// Size = 20 reserves twenty bytes for this block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    [UnsafeValueType]
    public struct LargeBlock
    {
        public short firstElement;
    }

    public OptionalHeader(Stream stream)
    {
        // The struct is zeroed before Read so any field Read leaves unset stays zero.
        this = default(OptionalHeader);
        Read(stream);
    }
}
