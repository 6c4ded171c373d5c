/*
 * Checks that disposing a PinnedBuffer never hands the caller's own array to
 * ArrayPool<byte>.Shared.
 */
using System.Buffers;
using Xunit;

public class PinnedBufferTests
{
    [Fact]
    public void Letting_go_of_the_pin_keeps_the_callers_array_out_of_the_shared_pool()
    {
        byte[] data = new byte[16];

        new PinnedBuffer(data).Dispose();

        // Disposing the buffer must leave the caller's array out of the shared pool, so a later
        // rent of the same size must not return it.
        Assert.NotSame(data, ArrayPool<byte>.Shared.Rent(16));
    }
}
