internal static partial class ResourceStrings
{
    private static byte[] encodedData;
    /// <summary>
    /// A thread-safe map from an int key to a string, so several threads can share entries.
    /// </summary>
    private static System.Collections.Concurrent.ConcurrentDictionary<int, string> cache;
    private static int seed;
    private static byte[] buffer;
    private static ResourceStrings.DecoderFlags flags;
    private static int position;
    private static int length;
    private static short version;
    private static ResourceStrings.ByteReader reader;

    /// <summary>
    /// Runs once, before the first use of the class. It creates the cache, adds a computed value to
    /// seed and ORs 16 into flags.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ResourceStrings()
    {
        int num1 = -982703301;
        int num2 = -1800254350 ^ num1;
        ResourceStrings.cache = new System.Collections.Concurrent.ConcurrentDictionary<int, string>();
        ResourceStrings.seed += ~-(-~~-(-~~-~(1558827425 + num1 ^ num2)));
        // DecoderFlags declares no members, so this flag is a raw value.
        ResourceStrings.flags |= (ResourceStrings.DecoderFlags)16;
    }

    private sealed class ByteReader
    {
        private System.IO.Stream stream;
        private byte[] buffer;

        public ByteReader(System.IO.Stream stream)
        {
            this.stream = stream;
            // Four bytes, the size of one int or uint.
            this.buffer = new byte[4];
        }
    }

    [System.Flags]
    private enum DecoderFlags
    {
    }
}
