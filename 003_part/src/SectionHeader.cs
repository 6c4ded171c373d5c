using System.Runtime.InteropServices;

/// <summary>
/// The head of an NTFS file record as it lies in a read buffer: the attributes start at
/// FirstEntryOffset (8-byte aligned) and end at TrailingOffset, the bytes in use, inside
/// TotalSize, the bytes allocated.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SectionHeader
{
    public uint Signature;
    public ushort UpdateSequenceOffset;
    public ushort UpdateSequenceCount;
    public ulong LogSequenceNumber;
    public ushort SequenceNumber;
    public ushort LinkCount;
    public ushort FirstEntryOffset;
    public ushort Flags;
    public uint TrailingOffset;
    public uint TotalSize;
    public ulong BaseRecord;
    public ushort NextAttributeId;
}
