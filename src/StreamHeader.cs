using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct StreamHeader
{
    /// <summary>
    /// Pack = 2 places the two ushort fields at offsets 4 and 6 and the uint fields at offsets 8
    /// and 12.
    /// </summary>
    public byte width;
    public byte height;
    public byte colorCount;
    public byte reserved;
    public ushort planes;
    public ushort bitCount;
    public uint byteCount;
    public uint imageOffset;

    public StreamHeader(System.IO.Stream stream)
    {
        ReadHeader(stream);
    }

    /// <summary>
    /// Reads an icon file's directory entry (ICONDIRENTRY): width, height, colours, reserved, planes,
    /// bits per pixel, the image's byte count and its place in the file.
    /// </summary>
    public void ReadHeader(System.IO.Stream stream) => this = StreamStructs.Read<StreamHeader>(stream);

    public readonly void Write(System.IO.Stream stream) => StreamStructs.Write(stream, this);
}
