using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ArchiveHeader
{
    public ushort entryCount;
    public ArchiveEntry[] entries;
    public ushort flags;
    public byte[] data;
    public byte version;

    /// <summary>
    /// Starts from all defaults so every field has a value before ReadFrom fills it from the
    /// stream.
    /// </summary>
    public ArchiveHeader(Stream stream)
    {
        this = default;
        ReadFrom(stream);
    }
}
