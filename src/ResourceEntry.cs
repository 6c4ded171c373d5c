using System.Collections.Generic;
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

    /// <summary>
    /// Reads an NE resource table in order: Signature, then type records up to the zero type id
    /// that Checksum takes, then length-prefixed names into Payload up to the zero length that
    /// Flags takes.
    /// </summary>
    public void LoadStream(Stream s)
    {
        Signature = StreamStructs.Read<ushort>(s);
        List<ArchiveDirectory> types = new List<ArchiveDirectory>();
        while ((Checksum = StreamStructs.Read<ushort>(s)) != 0)
        {
            s.Position -= sizeof(ushort);
            types.Add(new ArchiveDirectory(s));
        }
        Entries = types.ToArray();
        MemoryStream names = new MemoryStream();
        while ((Flags = StreamStructs.Read<byte>(s)) != 0)
        {
            names.WriteByte(Flags);
            byte[] name = new byte[Flags];
            s.ReadExactly(name);
            names.Write(name);
        }
        Payload = names.ToArray();
    }
}
