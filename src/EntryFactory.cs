/// <summary>
/// Builds the file search's entries from a native find result: the name is the found name, the
/// path the one the search made for it.
/// </summary>
internal static class EntryFactory
{
    public static FileSystemEntry CreateFileSystemEntry(Win32Native.FindData item, SystemObjectKind kind, string path) =>
        new FileSystemEntry(kind, item.Attributes, item.CreationTime, item.LastAccessTime, item.LastWriteTime, item.Size, path, item.FileName);

    public static FileEntry CreateFileEntry(Win32Native.FindData item, SystemObjectKind kind, string path) =>
        new FileEntry(kind, item.Attributes, item.CreationTime, item.LastAccessTime, item.LastWriteTime, item.Size, item.FileName, path);
}
