/*
 * Holds a directory header of three 16-bit fields followed by its entries. It can be built from
 * given values with no entries, or read field by field from a stream, where the number of entries
 * read follows the Count just read.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct IconDirectory
{
    public ushort Reserved;
    public ushort Type;
    public ushort Count;
    public ArchiveHeader[] Entries = Array.Empty<ArchiveHeader>();

    public IconDirectory(ushort reserved, ushort type, ushort count)
    {
        Reserved = reserved;
        Type = type;
        Count = count;
        Entries = Array.Empty<ArchiveHeader>();
    }

    public IconDirectory(Stream stream)
    {
        // The struct is reset first so every field is assigned before Read, an instance method, is
        // called. This also replaces the initializer's empty array until Read sets Entries.
        this = default;
        Read(stream);
    }

    /// <summary>
    /// Reads the fields in order, then Count entries.
    /// </summary>
    public void Read(Stream stream)
    {
        Reserved = StreamStructs.Read<ushort>(stream);
        Type = StreamStructs.Read<ushort>(stream);
        Count = StreamStructs.Read<ushort>(stream);
        Entries = StreamStructs.Read<ArchiveHeader>(stream, Count);
    }
}
