using System.IO;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ArchiveTrailer
{
    #region Fields

    public ushort DiskNumber;
    public ushort StartDisk;
    public ushort EntriesOnDisk;
    public ushort TotalEntries;
    public ushort DirectorySize;
    public ushort DirectoryOffset;

    #endregion

    #region Constructor(s)

    public ArchiveTrailer(Stream stream)
    {
        // Fields are zeroed before Read runs, so anything Read leaves untouched stays 0.
        this = default;
        Read(stream);
    }

    #endregion

    /// <summary>
    /// Reads the fields in order.
    /// </summary>
    public void Read(Stream stream) => this = StreamStructs.Read<ArchiveTrailer>(stream);
}
