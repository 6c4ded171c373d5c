/*
 * Describes an archive header laid out in sequence with 2-byte packing, replaced whole by the
 * value StreamStructs.Read returns for a stream.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ArchiveHeader
{
	public byte FormatVersion;

	public byte FormatRevision;

	public byte Flags;

	public byte Reserved;

	public ushort EntryCount;

	public ushort Padding;

	public uint DirectoryOffset;

	public ushort CommentLength;

	public ArchiveHeader(System.IO.Stream input)
	{
		// Sets every field first, so the struct is fully assigned before the instance method Read
		// runs.
		this = default(ArchiveHeader);
		Read(input);
	}

	/// <summary>
	/// Reads the fields in order.
	/// </summary>
	public void Read(System.IO.Stream input) => this = StreamStructs.Read<ArchiveHeader>(input);
}
