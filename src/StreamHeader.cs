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

    /// <summary>
    /// Reads an icon file's directory entry (ICONDIRENTRY): width, height, colours, reserved, planes,
    /// bits per pixel, then in offset the image's byte count and in length its place in the file.
    /// </summary>
    public void ReadHeader(System.IO.Stream stream) => this = StreamStructs.Read<StreamHeader>(stream);

    public readonly void cng(System.IO.Stream stream) => StreamStructs.Write(stream, this);

    /// <summary>
    /// 004's IconFileBase names the fields and cng so.
    /// </summary>
    public byte chx { readonly get => version; set => version = value; }

    public byte chy { readonly get => subversion; set => subversion = value; }

    public byte chz { readonly get => flags; set => flags = value; }

    public byte cia { readonly get => mode; set => mode = value; }

    public ushort cib { readonly get => count; set => count = value; }

    public ushort cic { readonly get => size; set => size = value; }

    public uint cid { readonly get => offset; set => offset = value; }

    public uint cie { readonly get => length; set => length = value; }

    public readonly void cig(System.IO.Stream stream) => cng(stream);
}
