using System.IO;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct GroupIconDirectory
{
    #region Fields

    public ushort EntryCount;
    public ushort Flags;
    public ushort Version;
    public IconDirectoryEntry[] Entries = Array.Empty<IconDirectoryEntry>();

    #endregion

    #region Constructor(s)

    public GroupIconDirectory(ushort entryCount, ushort flags, ushort version)
    {
        EntryCount = entryCount;
        Flags = flags;
        Version = version;
        Entries = Array.Empty<IconDirectoryEntry>();
    }

    public GroupIconDirectory(Stream stream)
    {
        // Resetting to default first is required in a struct constructor, so every field is
        // assigned before Read fills it.
        this = default;
        Read(stream);
    }

    #endregion

    /// <summary>
    /// Reads the fields in order, then as many entries as Version counts: the layout of
    /// IconDirectory (reserved, type, count, entries), whose constructor this one's mirrors.
    /// </summary>
    public void Read(Stream stream)
    {
        EntryCount = StreamStructs.Read<ushort>(stream);
        Flags = StreamStructs.Read<ushort>(stream);
        Version = StreamStructs.Read<ushort>(stream);
        Entries = StreamStructs.Read<IconDirectoryEntry>(stream, Version);
    }
}
