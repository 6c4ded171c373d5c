using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ExecutableHeader
{
    /// <summary>
    /// Pack = 2 keeps the fields two-byte aligned so the layout matches the stream bytes.
    /// </summary>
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
        // Zeroing first leaves every field defined before Read fills it.
        this = default(ExecutableHeader);
        Read(stream);
    }
}
