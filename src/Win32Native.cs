/*
 * Mirrors WIN32_FIND_DATAW for P/Invoke. The fields must stay in the native order, and the Unicode
 * charset with fixed ByValTStr buffers matches that structure's inline name arrays. The read-only
 * properties then rebuild the 64-bit size from its two halves and turn the three file times into
 * local DateTime values.
 */
using System.IO;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

internal static partial class Win32Native
{
    /// <summary>
    /// WIN32_FIND_DATAW as FindFirstFileW and FindNextFileW fill it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct FindData
    {
        public FileAttributes Attributes;
        public FILETIME creationTime;
        public FILETIME lastAccessTime;
        public FILETIME lastWriteTime;
        public uint sizeHigh;
        public uint sizeLow;
        public uint reserved0;
        public uint reserved1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string FileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string alternateName;

        /// <summary>
        /// The high half is shifted up 32 bits and ORed with the low half; for example, sizeHigh 1
        /// and sizeLow 5 give 4294967301.
        /// </summary>
        public long Size => ((long)sizeHigh << 32) | sizeLow;

        public DateTime CreationTime => ToDateTime(creationTime);

        public DateTime LastAccessTime => ToDateTime(lastAccessTime);

        public DateTime LastWriteTime => ToDateTime(lastWriteTime);

        /// <summary>
        /// A file time in local time, as FileSystemInfo gives it.
        /// </summary>
        private static DateTime ToDateTime(FILETIME time) => DateTime.FromFileTime(((long)time.dwHighDateTime << 32) | (uint)time.dwLowDateTime);
    }
}
