using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential,
              Pack = 2)]
internal partial struct IconDirectory
{
    public ushort Reserved;
    public ushort Type;
    public ushort Count;
    /// <summary>
    /// Never null: both constructors leave an empty array rather than null.
    /// </summary>
    public dx[]  Entries = Array.Empty<dx>();

    public IconDirectory(ushort a,
                         ushort m,
                         ushort x)
    {
        Reserved = a;
        Type = m;
        Count = x;

        Entries = Array.Empty<dx>();
    }

    public IconDirectory(Stream a)
    {
        // Resetting this first zeroes every field before reading from the stream.
        this = new IconDirectory();
        bek(a);
    }
}
