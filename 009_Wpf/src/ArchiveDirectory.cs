using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ArchiveDirectory
{
    #region Fields

    public ushort EntryCount;
    public ushort Flags;
    public ushort Version;
    public ArchiveDirectoryEntry[] Entries = Array.Empty<ArchiveDirectoryEntry>();

    #endregion

    #region Constructor(s)

    public ArchiveDirectory(ushort entryCount, ushort flags, ushort version)
    {
        EntryCount = entryCount;
        Flags = flags;
        Version = version;
        Entries = Array.Empty<ArchiveDirectoryEntry>();
    }

    public ArchiveDirectory(Stream stream)
    {
        // Resetting to default first is required in a struct constructor, so every field is
        // assigned before Read fills it.
        this = default;
        Read(stream);
    }

    #endregion
}
