/*
 * Reads a fixed 16-byte record from a stream: four single bytes, two 16-bit unsigned values and
 * two 32-bit unsigned values, in field order and little-endian. The constructor reads from the
 * stream's current position, moves it 16 bytes on and leaves the stream open.
 */
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ImageEntryHeader
{
    public byte firstByte;

    public byte secondByte;

    public byte thirdByte;

    public byte fourthByte;

    public ushort width;

    public ushort height;

    public uint size;

    public uint offset;

    /// <summary>
    /// With fewer than 16 bytes left, BinaryReader throws EndOfStreamException.
    /// </summary>
    public ImageEntryHeader(Stream stream)
    : this()
    {
        Read(stream);
    }
}

internal partial struct ImageEntryHeader
{
    /// <summary>
    /// Reads the fields little-endian, in their order.
    /// </summary>
    private void Read(Stream stream)
    {
        using BinaryReader reader = new(stream, System.Text.Encoding.UTF8, leaveOpen: true);
        (firstByte, secondByte, thirdByte, fourthByte) = (reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
        (width, height, size, offset) = (reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt32(), reader.ReadUInt32());
    }
}
