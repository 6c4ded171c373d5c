/*
 * A 16-byte header read from a stream. Pack 2 with these field sizes puts Offset at byte 8 and
 * Size at byte 12. The constructor clears the struct before ReadFrom replaces it.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct RawRecordHeader
{
	public byte Kind;

	public byte Flags;

	public byte Level;

	public byte Reserved;

	public ushort Count;

	public ushort Length;

	public uint Offset;

	public uint Size;

	public RawRecordHeader(System.IO.Stream stream)
	{
		this = default(RawRecordHeader);
		ReadFrom(stream);
	}

	/// <summary>
	/// Reads the fields in order.
	/// </summary>
	public void ReadFrom(System.IO.Stream stream) => this = StreamStructs.Read<RawRecordHeader>(stream);
}
