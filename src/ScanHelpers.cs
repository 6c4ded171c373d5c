/// <summary>
/// 扫描辅助方法
/// </summary>
internal static class ScanHelpers
{
    /// <summary>
    /// State is passed by ref so the callback can update it in place.
    /// </summary>
    private unsafe delegate void ScanCallback<T>(SectionHeader* buffer, ref T state);
}
