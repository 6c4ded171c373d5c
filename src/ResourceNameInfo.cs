using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ArchiveHeader2
{
	public ushort version;

	public ushort flags;

	public ushort entryCount;

	public ushort offset;

	public ushort length;

	public ushort checksum;

	/// <summary>
	/// Starts from all-zero fields so any field Read leaves unset stays zero; Pack = 2 keeps the
	/// six ushorts at 12 bytes with no padding.
	/// </summary>
	public ArchiveHeader2(Stream stream)
	{
		this = default(ArchiveHeader2);
		Read(stream);
	}

	/// <summary>
	/// Reads the fields in order.
	/// </summary>
	public void Read(Stream stream) => this = StreamStructs.Read<ArchiveHeader2>(stream);
}
