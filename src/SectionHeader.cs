using System.Runtime.InteropServices;

/// <summary>
/// The head of a buffer HeaderView reads: its total size, where its trailing data starts and where
/// its first entry starts, as offsets from the head.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct SectionHeader
{
    public uint TotalSize;
    public uint TrailingOffset;
    public ushort FirstEntryOffset;
}

/// <summary>
/// What HeaderView has found in its buffer; none at first.
/// </summary>
[System.Flags]
public enum HeaderFlags
{
    None = 0
}
