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
}
