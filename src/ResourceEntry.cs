using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ResourceEntry
{
    public ushort AlignmentShift;
    public ArchiveDirectory[] Entries;
    public ushort TypeId;
    public byte[] Names;
    public byte NameLength;

    /// <summary>
    /// Chains to this() so Entries and Names start null and the numeric fields zero until
    /// LoadStream reads them.
    /// </summary>
    public ResourceEntry(Stream s) : this()
    {
        LoadStream(s);
    }

    /// <summary>
    /// Reads an NE resource table in order: AlignmentShift, then type records up to the zero type id
    /// that TypeId takes, then length-prefixed names into Names up to the zero length that
    /// NameLength takes.
    /// </summary>
    public void LoadStream(Stream s)
    {
        AlignmentShift = StreamStructs.Read<ushort>(s);
        List<ArchiveDirectory> types = new List<ArchiveDirectory>();
        while ((TypeId = StreamStructs.Read<ushort>(s)) != 0)
        {
            s.Position -= sizeof(ushort);
            types.Add(new ArchiveDirectory(s));
        }
        Entries = types.ToArray();
        MemoryStream names = new MemoryStream();
        while ((NameLength = StreamStructs.Read<byte>(s)) != 0)
        {
            names.WriteByte(NameLength);
            byte[] name = new byte[NameLength];
            s.ReadExactly(name);
            names.Write(name);
        }
        Names = names.ToArray();
    }
}
