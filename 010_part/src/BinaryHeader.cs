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
}
