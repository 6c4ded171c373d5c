/*
 * An immutable value holding an offset, two 64-bit halves and a validity flag. The inlined
 * constructor only copies its arguments, and nothing here checks or combines them.
 */
using System.Runtime.CompilerServices;

#region OffsetKey
public readonly struct OffsetKey
{
    public readonly long Offset;
    public readonly ulong LowPart;
    public readonly ulong HighPart;
    public readonly bool IsValid;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public OffsetKey(long offset, ulong lowPart, ulong highPart, bool isValid)
    {
        Offset = offset;
        LowPart = lowPart;
        HighPart = highPart;
        IsValid = isValid;
    }
}
#endregion
