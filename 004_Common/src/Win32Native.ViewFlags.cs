internal static partial class Win32Native
{
    /// <summary>
    /// The registry views a key is opened in; All is every view.
    /// </summary>
    [Flags]
    internal enum ViewFlags
    {
        All = 15
    }
}
