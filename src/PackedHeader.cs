/*
 * Fixed 20-byte header, laid out in sequence; 2-byte packing leaves no padding between the 16- and
 * 32-bit fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct PackedHeader
{
    public ushort Major;
    public ushort Minor;
    public uint Created;
    public uint Modified;
    public uint Size;
    public ushort Reserved1;
    public ushort Reserved2;
}
