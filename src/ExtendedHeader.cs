[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
internal unsafe partial struct ExtendedHeader
{
	public ushort FieldOne;

	public ushort FieldTwo;

	public ushort FieldThree;

	public ushort FieldFour;

	public ushort FieldFive;

	public ushort FieldSix;

	public ushort FieldSeven;

	public ushort FieldEight;

	public ushort FieldNine;

	public ushort FieldTen;

	public ushort FieldEleven;

	public ushort FieldTwelve;

	public ushort FieldThirteen;

	public ushort FieldFourteen;

	/// <summary>
	/// Fixed buffer of four shorts inline in the struct; Pack = 2 keeps it on a two-byte boundary
	/// with no extra padding.
	/// </summary>
	public fixed short Locator[4];

	public ushort FieldSixteen;

	public ushort FieldSeventeen;

	public fixed short Descriptor[10];

	public uint Checksum;

	public ExtendedHeader(System.IO.Stream stream)
	{
		// Cleared before Read so the fixed buffers and Checksum start at zero if the stream ends
		// early.
		this = default(ExtendedHeader);
		Read(stream);
	}

	/// <summary>
	/// Reads the fields in order.
	/// </summary>
	public void Read(System.IO.Stream stream) => this = StreamStructs.Read<ExtendedHeader>(stream);
}
