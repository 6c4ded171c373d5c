/// <summary>
/// Declares only a private unsafe delegate taking a SectionHeader pointer and a ref value.
/// </summary>
internal static class SnapshotSerializers
{
    private unsafe delegate void NativeReadHandler<T>(SectionHeader* buffer, ref T value);
}
