using System.Collections.Concurrent;
using System.Runtime.InteropServices;

/// <summary>
/// kernel32's FindFirstFileW, FindNextFileW and FindClose. The callers keep a find handle in an
/// int and test it against -1; a handle is a pointer that may not fit an int on 64-bit Windows, so
/// each open handle is kept here under an int number.
/// </summary>
internal static class NativeFind
{
    private static readonly ConcurrentDictionary<int, IntPtr> handles = new ConcurrentDictionary<int, IntPtr>();
    private static int lastNumber;

    /// <summary>
    /// Starts a find on a path with a pattern; -1 when nothing is found or the folder cannot be read.
    /// </summary>
    public static int First(string pattern, out Win32Native.FindData data)
    {
        IntPtr handle = FindFirstFileW(pattern, out data);
        if (handle == new IntPtr(-1))
        {
            return -1;
        }
        int number = Interlocked.Increment(ref lastNumber);
        handles[number] = handle;
        return number;
    }

    /// <summary>
    /// The next result of the find; false when there is none.
    /// </summary>
    public static bool Next(int handle, out Win32Native.FindData data) => FindNextFileW(handles[handle], out data);

    /// <summary>
    /// Closes the find.
    /// </summary>
    public static bool Close(int handle) => handles.TryRemove(handle, out IntPtr native) && FindClose(native);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr FindFirstFileW(string lpFileName, out Win32Native.FindData lpFindFileData);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool FindNextFileW(IntPtr hFindFile, out Win32Native.FindData lpFindFileData);

    [DllImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool FindClose(IntPtr hFindFile);
}
