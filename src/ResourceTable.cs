using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ResourceTable
{
    public ushort entryCount;
    public ArchiveDirectory[] entries;
    public ushort flags;
    public byte[] data;
    public byte version;

    /// <summary>
    /// Starts from all defaults so every field has a value before ReadFrom fills it from the
    /// stream.
    /// </summary>
    public ResourceTable(Stream stream)
    {
        this = default;
        ReadFrom(stream);
    }

    /// <summary>
    /// Reads an NE resource table as ResourceEntry, its twin: the first word (the alignment
    /// shift), the type records, the zero that ends them, the names and the zero that ends them.
    /// </summary>
    public void ReadFrom(Stream stream)
    {
        ResourceEntry table = new ResourceEntry(stream);
        entryCount = table.AlignmentShift;
        entries = table.Entries;
        flags = table.TypeId;
        data = table.Names;
        version = table.NameLength;
    }
}
