/*
 * Reads a 14-byte little-endian header from a stream into a struct whose sequential, 2-byte-packed
 * fields follow the same order and sizes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ExecutableHeader
{
    public byte majorVersion;
    public byte minorVersion;
    public byte buildNumber;
    public byte revision;
    public ushort columns;
    public ushort rows;
    public uint timestamp;
    public ushort checksum;
    public ExecutableHeader(Stream stream)
    {
        // A struct constructor must assign every field before it calls an instance method, so the
        // default assignment comes first.
        this = default(ExecutableHeader);
        Read(stream);
    }

    /// <summary>
    /// Reads the fields in order, little-endian.
    /// </summary>
    private void Read(Stream stream)
    {
        // leaveOpen is true, so the caller's stream stays open and ends up 14 bytes further on.
        using var reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true);
        majorVersion = reader.ReadByte();
        minorVersion = reader.ReadByte();
        buildNumber = reader.ReadByte();
        revision = reader.ReadByte();
        columns = reader.ReadUInt16();
        rows = reader.ReadUInt16();
        timestamp = reader.ReadUInt32();
        checksum = reader.ReadUInt16();
    }
}
