using System.IO;

/// <summary>
/// One type block of BinaryHeader's table, as an NE resource table holds it (ArchiveDirectory is
/// its twin): the type id, the count of its resources, a reserved word, and six words for each
/// resource (offset, length, flags, id, handle, usage).
/// </summary>
internal struct RecordEntry
{
    public ushort typeId;
    public ushort count;
    public uint reserved;
    public ushort[] items;

    /// <summary>
    /// Reads the block whose type id was read already, little-endian.
    /// </summary>
    public RecordEntry(ushort typeId, BinaryReader reader)
    {
        this.typeId = typeId;
        count = reader.ReadUInt16();
        reserved = reader.ReadUInt32();
        items = new ushort[count * 6];
        for (int index = 0; index < items.Length; index++) items[index] = reader.ReadUInt16();
    }
}
