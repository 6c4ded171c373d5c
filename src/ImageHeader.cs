using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal partial struct ImageHeader
{
    public ushort Reserved;

    public ushort ResourceType;

    public ushort Count;

    public ushort Width;

    public ushort Height;

    public ushort Flags;

    public ImageHeader(Stream stream)
    {
        // Zeroes every field first, as a struct constructor must assign all fields before Read
        // reads into them.
        this = default(ImageHeader);
        this.Read(stream);
    }

    /// <summary>
    /// Reads the fields in order.
    /// </summary>
    public void Read(Stream stream) => this = StreamStructs.Read<ImageHeader>(stream);
}
