using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct BinaryHeader
{
    public ushort signature;

    public RecordEntry[] records;

    public ushort recordCount;

    public byte[] payload;

    public byte flags;

    public BinaryHeader(Stream stream)
    {
        records = [];
        payload = [];
        // Resetting with default clears the arrays set just above, so records and payload are null
        // before Read runs.
        this = default;

        Read(stream);
    }

    /// <summary>
    /// Reads the table as an NE resource table lies, little-endian: the signature word, the type
    /// blocks up to the zero word that ends them (left in recordCount), then the length-prefixed
    /// names up to the zero length that ends them (left in flags), kept with their lengths.
    /// </summary>
    private void Read(Stream stream)
    {
        using var reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true);
        signature = reader.ReadUInt16();
        var entries = new System.Collections.Generic.List<RecordEntry>();
        while ((recordCount = reader.ReadUInt16()) != 0) entries.Add(new RecordEntry(recordCount, reader));
        records = entries.ToArray();
        var names = new System.Collections.Generic.List<byte>();
        while ((flags = reader.ReadByte()) != 0)
        {
            names.Add(flags);
            names.AddRange(reader.ReadBytes(flags));
        }
        payload = names.ToArray();
    }
}
