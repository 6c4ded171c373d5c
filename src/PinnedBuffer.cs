/// <summary>
/// Keeps a byte array pinned until disposed, so its address stays fixed.
/// </summary>
public sealed class PinnedBuffer : IDisposable
{
    private System.Runtime.InteropServices.GCHandle handle;
    private bool disposed;

    public PinnedBuffer(byte[] data)
    {
        ArgumentNullException.ThrowIfNull(data, StringLookup.Get(-1834238028));
        if (data.Length == 0)
            throw new ArgumentException(StringLookup.Get(-1834238045), StringLookup.Get(-1834238131));

        handle = System.Runtime.InteropServices.GCHandle.Alloc(data, System.Runtime.InteropServices.GCHandleType.Pinned);
    }

    public void Dispose()
    {
        if (disposed) return;
        // Setting the flag first makes repeated Dispose calls do nothing.
        disposed = true;

        if (handle.IsAllocated)
            handle.Free();
    }
}
