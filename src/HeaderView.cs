using System.Runtime.CompilerServices;

public ref partial struct HeaderView
{
    private readonly unsafe byte* dataEnd;
    private unsafe byte* position;
    private readonly bool valid;
    private HeaderFlags kind;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public unsafe HeaderView(SectionHeader* pHeader, uint bufferSize)
    {
        SetFlags(default(HeaderFlags));
        if (pHeader == null || bufferSize <
            sizeof(SectionHeader))
        {
            dataEnd = null; position = null; valid = false;
            return;
        }

        uint trailingStart = pHeader->TrailingOffset;
        uint totalSize = pHeader->TotalSize;
        // The trailing offset must lie past the header and inside both totalSize and the buffer.
        if (trailingStart < sizeof(SectionHeader) || trailingStart > totalSize || trailingStart > bufferSize ||
            totalSize > bufferSize)
        {
            dataEnd = null; position = null; valid = false;
            return;
        }

        ushort firstEntryOffset = pHeader->FirstEntryOffset;
        if (firstEntryOffset < sizeof(SectionHeader))
        {
            dataEnd = null; position = null; valid = false;
            return;
        }

        // The first entry must start before the trailing data and be 8-byte aligned. For example,
        // 24 passes and 20 fails.
        if (firstEntryOffset >= trailingStart || (firstEntryOffset & 7) != 0)
        {
            dataEnd = null; position = null; valid = false;
            return;
        }

        byte* base_ = (byte*)pHeader;
        dataEnd = base_ + trailingStart;
        position = base_ + firstEntryOffset;
        valid = true;
    }

    private void SetFlags(HeaderFlags flags) => kind = flags;
}
