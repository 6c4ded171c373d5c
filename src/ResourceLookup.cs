/*
 * Maps integer keys to strings: GetString passes each key to StringLookup.Get. The static
 * constructor creates the concurrent cache, adjusts the seed from constants and sets a flag bit.
 * ByteReader wraps a stream and owns a four-byte buffer.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.CompilerServices;

internal static partial class ResourceLookup
{
    private static int dataOffset;

    private static byte[] data;

    private static ByteReader reader;

    private static int dataLength;

    private static LookupFlags flags;

    private static
        ConcurrentDictionary<int,
            string> cache;

    private static short version;

    private static byte[] buffer;

    private static int seed;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static ResourceLookup()
    {
        int baseValue = 1312908053;
        int mask = -1793034686 ^ baseValue;

        cache = new ConcurrentDictionary<int, string>();

        seed += ~-~-(-~~-~(-1895921356 - baseValue - mask));

        // ORs in the bit with value 16 and keeps any bits already set in flags.
        flags |= (LookupFlags)16;
    }

    public static string GetString(int key) => StringLookup.Get(key);

    private sealed class ByteReader
    {
        private Stream stream;
        private byte[] buffer;

        public ByteReader(Stream source)
        {
            stream = source;
            buffer = new byte[4];
        }
    }
}

/// <summary>
/// Flags of the string lookup.
/// </summary>
[System.Flags]
internal enum LookupFlags
{
}
