using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct StreamHeader
{
    /// <summary>
    /// Pack = 2 places the two ushort fields at offsets 4 and 6 and the uint fields at offsets 8
    /// and 12.
    /// </summary>
    public byte version;
    public byte subversion;
    public byte flags;
    public byte mode;
    public ushort count;
    public ushort size;
    public uint offset;
    public uint length;

    public StreamHeader(System.IO.Stream stream)
    {
        ReadHeader(stream);
    }
}
