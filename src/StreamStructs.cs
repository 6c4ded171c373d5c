using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Reads and writes the flat file records (Pack = 2 structs of numbers only) as they lie in
/// memory, which on the little-endian processors the program runs on is the files' little-endian
/// field order.
/// </summary>
internal static class StreamStructs
{
    /// <summary>
    /// Reads one record; the stream ending first throws EndOfStreamException.
    /// </summary>
    internal static T Read<T>(Stream stream) where T : unmanaged
    {
        T value = default;
        stream.ReadExactly(MemoryMarshal.AsBytes(new Span<T>(ref value)));
        return value;
    }

    /// <summary>
    /// Reads count records that follow one another.
    /// </summary>
    internal static T[] Read<T>(Stream stream, int count) where T : unmanaged
    {
        T[] values = new T[count];
        stream.ReadExactly(MemoryMarshal.AsBytes(values.AsSpan()));
        return values;
    }

    internal static void Write<T>(Stream stream, T value) where T : unmanaged
        => stream.Write(MemoryMarshal.AsBytes(new ReadOnlySpan<T>(ref value)));
}
