using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct IconDirectory
{
    /// <summary>
    /// With Pack = 2 these three ushort fields form a contiguous 6-byte header.
    /// </summary>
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
        // This clears every field, including Entries, before Read fills the struct from the
        // stream.
        this = default;
        Read(stream);
    }
}
