using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ArchiveDirectory
{
    public ushort DiskNumber;

    public ushort DiskWithDirectory;

    public uint CentralDirectoryOffset;

    public ImageHeader[] Entries = Array.Empty<ImageHeader>();

    /// <summary>
    /// Zeroes every field, including Entries, before Read fills them from the stream.
    /// </summary>
    public ArchiveDirectory(Stream stream)
    {
        this = default;
        this.Read(stream);
    }

    /// <summary>
    /// Reads the fields in order, then the entries, as many as DiskWithDirectory counts (the type
    /// record of an NE resource table: type id, count, reserved, then the resources).
    /// </summary>
    public void Read(Stream stream)
    {
        DiskNumber = StreamStructs.Read<ushort>(stream);
        DiskWithDirectory = StreamStructs.Read<ushort>(stream);
        CentralDirectoryOffset = StreamStructs.Read<uint>(stream);
        Entries = StreamStructs.Read<ImageHeader>(stream, DiskWithDirectory);
    }
}
