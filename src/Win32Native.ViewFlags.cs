internal static partial class Win32Native
{
    /// <summary>
    /// The four view flags; All sets them together.
    /// </summary>
    [System.Flags]
    internal enum ViewFlags
    {
        All = 15
    }
}
