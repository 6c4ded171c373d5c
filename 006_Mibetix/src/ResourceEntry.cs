using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ResourceEntry
{
    public ushort Signature;
    public ArchiveDirectory[] Entries;
    public ushort Checksum;
    public byte[] Payload;
    public byte Flags;

    /// <summary>
    /// Chains to this() so Entries and Payload start null and the numeric fields zero until
    /// LoadStream reads them.
    /// </summary>
    public ResourceEntry(Stream s) : this()
    {
        LoadStream(s);
    }
}
