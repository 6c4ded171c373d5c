using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// One resource's entry in a type record of an NE resource table: six words.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ResourceNameInfo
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
	public ResourceNameInfo(Stream stream)
	{
		this = default(ResourceNameInfo);
		Read(stream);
	}

	/// <summary>
	/// Reads the fields in order.
	/// </summary>
	public void Read(Stream stream) => this = StreamStructs.Read<ResourceNameInfo>(stream);
}
