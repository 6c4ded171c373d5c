/*
 * Lists files and folders under a directory through a native first/next find handle, and expands
 * path patterns whose segments contain '*' into existing folder paths. The overloads that take a
 * string mask or no mask turn the mask into a Regex via StringCaches.MaskToRegex and forward to
 * four core iterators. All four core iterators work the same way: append a separator, open a find,
 * retry once after PathGuard.GrantRead when the first find fails and the folder can't be read,
 * walk the entries, and in finally close the handle and restore access. ExpandPathPattern splits a
 * pattern and hands the pieces to ExpandPathSegments, which calls GetDirectoryPaths to list
 * matching child folders for each wildcard segment. Every method is a lazy iterator, so nothing
 * touches the disk until enumeration begins.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using App.Widgets;

public static partial class FileSearch {
    /// <summary>
    /// StringCaches.MaskToRegex returning null leaves the listing unfiltered, because isFiltered is taken
    /// from whether a regex came back.
    /// </summary>
    public static IEnumerable<FileSystemEntry> EnumerateEntriesWithDirectories(string basePath, string searchPattern, bool isRecursive, CancellationToken? cancellationToken = null) {
        // Because this is an iterator, MaskToRegex runs only when enumeration starts, not when the
        // method is called; the foreach keeps the inner iterator lazy and disposes it, which runs
        // its finally block.
        Regex? regex = StringCaches.MaskToRegex(searchPattern);

        // A null token becomes CancellationToken.None, so the core method always receives a token
        // it can poll.
        foreach (FileSystemEntry entry in EnumerateEntriesWithDirectories(basePath, regex is not null, regex, isRecursive, cancellationToken ?? CancellationToken.None)) {
            yield return entry;
        }
    }

    public static IEnumerable<FileSystemEntry> EnumerateEntriesWithDirectories(string basePath, bool isRecursive, CancellationToken? cancellationToken = null) {
        // With no mask, isFiltered is false and the regex is null, so every file in the walk is
        // yielded, and the core overload also yields each folder node after its contents.
        foreach (FileSystemEntry entry in EnumerateEntriesWithDirectories(basePath, false, null, isRecursive, cancellationToken ?? CancellationToken.None)) {
            yield return entry;
        }
    }

    public static IEnumerable<FileSystemEntry> EnumerateEntries(string basePath, string searchPattern, bool isRecursive, CancellationToken? cancellationToken = null) {
        Regex? regex = StringCaches.MaskToRegex(searchPattern);

        // includeRoot is passed as false here and in the other EnumerateEntries wrapper, so these
        // overloads yield only files, never folder nodes.
        foreach (FileSystemEntry entry in EnumerateEntries(basePath, regex is not null, regex, isRecursive, false, cancellationToken ?? CancellationToken.None)) {
            yield return entry;
        }
    }

    public static IEnumerable<FileSystemEntry> EnumerateEntries(string basePath, bool isRecursive, CancellationToken? cancellationToken = null) {
        foreach (FileSystemEntry entry in EnumerateEntries(basePath, false, null, isRecursive, false, cancellationToken ?? CancellationToken.None)) {
            yield return entry;
        }
    }

    public static IEnumerable<FileSystemEntry> EnumerateDirectories(string basePath, string searchPattern, bool isRecursive, CancellationToken? cancellationToken = null) {
        Regex? regex = StringCaches.MaskToRegex(searchPattern);

        foreach (FileSystemEntry entry in EnumerateDirectories(basePath, regex is not null, regex, isRecursive, cancellationToken ?? CancellationToken.None)) {
            yield return entry;
        }
    }

    public static IEnumerable<FileSystemEntry> EnumerateDirectories(string basePath, bool isRecursive, CancellationToken? cancellationToken = null) {
        foreach (FileSystemEntry entry in EnumerateDirectories(basePath, false, null, isRecursive, cancellationToken ?? CancellationToken.None)) {
            yield return entry;
        }
    }

    /// <summary>
    /// Yields files depth first in find order: a subfolder's files come out at the point that
    /// subfolder is met, before the rest of the current folder. The filter applies to file names
    /// only, and folders are descended into whenever isRecursive is set. With includeRoot true, a
    /// folder's own node is yielded only when it held no entries besides the two skipped names, so
    /// callers see empty folders as entries.
    /// </summary>
    public static IEnumerable<FileSystemEntry> EnumerateEntries(string basePath, bool isFiltered, Regex? searchPattern, bool isRecursive, bool includeRoot, CancellationToken cancellationToken) {
        // Checked before any native call, so a cancelled search opens no handle and grants no
        // access.
        if (cancellationToken.IsCancellationRequested) {
            yield break;
        }

        // --------------------------------
        // 驗證基礎路徑是否存在
        // --------------------------------

        if (!basePath.EndsWith(Path.DirectorySeparatorChar)) {
            // The trailing separator lets later string.Concat calls join child names directly; a
            // base of C:\Data becomes C:\Data\, so a child named a.txt gives C:\Data\a.txt.
            basePath = string.Concat(basePath, Path.DirectorySeparatorChar);
        }
        // finder is -1 when the find fails; every later use, including the finally block, tests
        // for that value before touching the handle.
        int finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out Win32Native.FindData item);
        // The folder is unlocked only when the first find failed and PathGuard.CanRead returns false.
        // restore is non-null exactly when that happened, and the find is retried once.
        bool isLocked = finder == -1 && !PathGuard.CanRead(basePath);
        // The grant stays in effect as long as this iterator is alive, including while nested
        // folders are walked and while the caller handles yielded items; it is undone only in
        // finally.
        var restore = isLocked ? PathGuard.GrantRead(basePath) : null;
        if (isLocked) {
            // If the retry also fails, finder stays -1, nothing is yielded, and finally still
            // restores access.
            finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out item);
        }

        // In an iterator this finally runs when the loop ends, after a cancellation break, or when
        // a consumer disposes the enumerator early, for example by leaving a foreach.
        try {
            if (finder != -1) {
                // The node is created from the first find record but with basePath, trailing
                // separator included, as its path, and starts marked empty.
                var node = EntryFactory.CreateFileSystemEntry(item, SystemObjectKind.Directory, basePath);
                node.SetIsEmpty(true);

                do {
                    if (cancellationToken.IsCancellationRequested) {
                        break;
                    }
                    // 排除當前與上層路徑
                    if (item.FileName == StringLookup.Get(-1834250873) || item.FileName == StringLookup.Get(-1834243545)) {
                        // continue in a do-while jumps to the while condition, so NativeFind.Next
                        // still advances past the skipped entry.
                        continue;
                    }

                    // Any entry besides the two skipped names marks the folder non-empty, whether
                    // it is a file or a folder and whether or not it passes the filter.
                    node.SetIsEmpty(false);
                    string next = string.Concat(basePath, item.FileName);

                    // 如果判定項目為實體目錄，
                    // 並且不是符號連結，才執行遞迴操作
                    if ((item.Attributes & FileAttributes.Directory) == FileAttributes.Directory &&
                        (item.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint) {
                        // 如果不需要遞迴時，跳過此項目
                        if (!isRecursive) {
                            // Without recursion a subfolder produces nothing here, since folders
                            // never pass the file test below.
                            continue;
                        }

                        // 遞迴枚舉下層目錄
                        foreach (FileSystemEntry nested in EnumerateEntries(next, isFiltered, searchPattern, isRecursive, includeRoot, cancellationToken)) {
                            // The nested iterator holds its own find handle and possible access
                            // grant while this level's stay open, so one handle is open per level
                            // of depth.
                            yield return nested;
                        }
                    }
                    // 如果判定項目為檔案，
                    // 並且名稱符合表達式語法時，回傳項目
                    if ((item.Attributes & FileAttributes.Directory) != FileAttributes.Directory &&
                        (!isFiltered || (searchPattern is not null && searchPattern.IsMatch(item.FileName)))) {
                        // A folder that is a reparse point fails both tests, so it is neither
                        // walked nor yielded; a file carrying the reparse attribute is still
                        // yielded when its name passes.
                        yield return EntryFactory.CreateFileSystemEntry(item, SystemObjectKind.File, next);
                    }
                } while (NativeFind.Next(finder, out item));

                // 回傳目前所在的目錄項目
                if (!cancellationToken.IsCancellationRequested && includeRoot && node.IsEmpty()) {
                    // Checked after the loop, so a walk cancelled before reaching any entry does
                    // not report its folder as empty.
                    yield return node;
                }
            }
        } finally {
            if (finder != -1) {
                NativeFind.Close(finder);
            }
            if (restore is not null) {
                PathGuard.RestoreAccess(basePath, restore);
            }
        }
    }

    /// <summary>
    /// Same walk as EnumerateEntries, but the node of every folder that opens is yielded after its
    /// contents, empty or not, giving a post-order listing in which a folder follows its files and
    /// subfolders; the node's empty flag is still set for consumers to read.
    /// </summary>
    public static IEnumerable<FileSystemEntry> EnumerateEntriesWithDirectories(string basePath, bool isFiltered, Regex? searchPattern, bool isRecursive, CancellationToken cancellationToken) {
        if (cancellationToken.IsCancellationRequested) {
            yield break;
        }

        // --------------------------------
        // 驗證基礎路徑是否存在
        // --------------------------------

        if (!basePath.EndsWith(Path.DirectorySeparatorChar)) {
            basePath = string.Concat(basePath, Path.DirectorySeparatorChar);
        }
        int finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out Win32Native.FindData item);
        bool isLocked = finder == -1 && !PathGuard.CanRead(basePath);
        var restore = isLocked ? PathGuard.GrantRead(basePath) : null;
        if (isLocked) {
            finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out item);
        }

        try {
            if (finder != -1) {
                var node = EntryFactory.CreateFileSystemEntry(item, SystemObjectKind.Directory, basePath);
                node.SetIsEmpty(true);

                do {
                    if (cancellationToken.IsCancellationRequested) {
                        break;
                    }
                    // 排除當前與上層路徑
                    if (item.FileName == StringLookup.Get(-1834250873) || item.FileName == StringLookup.Get(-1834243545)) {
                        continue;
                    }

                    node.SetIsEmpty(false);
                    string next = string.Concat(basePath, item.FileName);

                    // 如果判定項目為實體目錄，
                    // 並且不是符號連結，才執行遞迴操作
                    if ((item.Attributes & FileAttributes.Directory) == FileAttributes.Directory &&
                        (item.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint) {
                        // 如果不需要遞迴時，跳過此項目
                        if (!isRecursive) {
                            continue;
                        }

                        // 遞迴枚舉下層目錄
                        foreach (FileSystemEntry nested in EnumerateEntriesWithDirectories(next, isFiltered, searchPattern, isRecursive, cancellationToken)) {
                            yield return nested;
                        }
                    }
                    // 如果判定項目為檔案，
                    // 並且名稱符合表達式語法時，回傳項目
                    if ((item.Attributes & FileAttributes.Directory) != FileAttributes.Directory &&
                        (!isFiltered || (searchPattern is not null && searchPattern.IsMatch(item.FileName)))) {
                        yield return EntryFactory.CreateFileSystemEntry(item, SystemObjectKind.File, next);
                    }
                } while (NativeFind.Next(finder, out item));

                // 回傳目前所在的目錄項目
                if (!cancellationToken.IsCancellationRequested) {
                    // No includeRoot or emptiness check here, so the starting folder itself is
                    // yielded too, as the very last item, unless cancellation stopped the walk.
                    yield return node;
                }
            }
        } finally {
            if (finder != -1) {
                NativeFind.Close(finder);
            }
            if (restore is not null) {
                PathGuard.RestoreAccess(basePath, restore);
            }
        }
    }

    /// <summary>
    /// Yields folders in pre-order: each subfolder that is not a reparse point and passes the
    /// filter comes out before its own descendants. Files and the starting folder are never
    /// yielded.
    /// </summary>
    public static IEnumerable<FileSystemEntry> EnumerateDirectories(string basePath, bool isFiltered, Regex? searchPattern, bool isRecursive, CancellationToken cancellationToken) {
        if (cancellationToken.IsCancellationRequested) {
            yield break;
        }

        // --------------------------------
        // 驗證基礎路徑是否存在
        // --------------------------------

        if (!basePath.EndsWith(Path.DirectorySeparatorChar)) {
            basePath = string.Concat(basePath, Path.DirectorySeparatorChar);
        }
        int finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out Win32Native.FindData item);
        bool isLocked = finder == -1 && !PathGuard.CanRead(basePath);
        var restore = isLocked ? PathGuard.GrantRead(basePath) : null;
        if (isLocked) {
            finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out item);
        }

        try {
            if (finder != -1) {
                do {
                    if (cancellationToken.IsCancellationRequested) {
                        break;
                    }
                    // 排除當前與上層路徑
                    if (item.FileName == StringLookup.Get(-1834250873) || item.FileName == StringLookup.Get(-1834243545)) {
                        continue;
                    }

                    string next = string.Concat(basePath, item.FileName);

                    // 僅處理不是符號連結的實體目錄
                    if ((item.Attributes & FileAttributes.Directory) == FileAttributes.Directory &&
                        (item.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint) {
                        // The filter decides only whether this folder is yielded; the recursion
                        // below still enters folders whose names fail it, so a match nested under
                        // a non-matching parent is still found.
                        if (!isFiltered || (searchPattern is not null && searchPattern.IsMatch(item.FileName))) {
                            yield return EntryFactory.CreateFileSystemEntry(item, SystemObjectKind.Directory, next);
                        }

                        // 遞迴枚舉下層目錄
                        if (isRecursive) {
                            foreach (FileSystemEntry nested in EnumerateDirectories(next, isFiltered, searchPattern, isRecursive, cancellationToken)) {
                                yield return nested;
                            }
                        }
                    }
                } while (NativeFind.Next(finder, out item));
            }
        } finally {
            if (finder != -1) {
                NativeFind.Close(finder);
            }
            if (restore is not null) {
                PathGuard.RestoreAccess(basePath, restore);
            }
        }
    }

    /// <summary>
    /// Lists one level only: the full paths of direct subfolders of basePath that are not reparse
    /// points and whose names pass the filter, each built as basePath with its separator plus the
    /// name, with no trailing separator.
    /// </summary>
    public static IEnumerable<string> GetDirectoryPaths(string basePath, bool isFiltered, Regex? searchPattern, CancellationToken cancellationToken) {
        if (cancellationToken.IsCancellationRequested) {
            yield break;
        }

        // --------------------------------
        // 驗證基礎路徑是否存在
        // --------------------------------

        if (!basePath.EndsWith(Path.DirectorySeparatorChar)) {
            basePath = string.Concat(basePath, Path.DirectorySeparatorChar);
        }
        int finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out Win32Native.FindData item);
        bool isLocked = finder == -1 && !PathGuard.CanRead(basePath);
        var restore = isLocked ? PathGuard.GrantRead(basePath) : null;
        if (isLocked) {
            finder = NativeFind.First(string.Concat(basePath, StringLookup.Get(-1834250865)), out item);
        }

        try {
            if (finder != -1) {
                do {
                    if (cancellationToken.IsCancellationRequested) {
                        break;
                    }
                    // 排除當前與上層路徑
                    if (item.FileName == StringLookup.Get(-1834250873) || item.FileName == StringLookup.Get(-1834243545)) {
                        continue;
                    }

                    string next = string.Concat(basePath, item.FileName);
                    if ((item.Attributes & FileAttributes.Directory) == FileAttributes.Directory &&
                        (item.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint &&
                        (!isFiltered || (searchPattern is not null && searchPattern.IsMatch(item.FileName)))) {
                        yield return next;
                    }
                } while (NativeFind.Next(finder, out item));
            }
        } finally {
            if (finder != -1) {
                NativeFind.Close(finder);
            }
            if (restore is not null) {
                PathGuard.RestoreAccess(basePath, restore);
            }
        }
    }

    /// <summary>
    /// Expands each separator-delimited segment containing '*' against existing folders. A pattern
    /// without '*' is returned once, passed through DictionaryExtensions.RemakeFullPath.
    /// </summary>
    public static IEnumerable<string> ExpandPathPattern(string pathPattern, CancellationToken cancellationToken) {
        if (cancellationToken.IsCancellationRequested) {
            yield break;
        }

        // 不含萬用字元時，直接回傳路徑
        if (!pathPattern.Contains('*', StringComparison.OrdinalIgnoreCase)) {
            yield return DictionaryExtensions.RemakeFullPath(pathPattern);
            yield break;
        }

        // Splitting keeps empty segments, so a doubled or trailing separator leaves an empty
        // string in remaining, which as a static segment appends just another separator.
        string[] segments = pathPattern.Split(Path.DirectorySeparatorChar, StringSplitOptions.None);
        // The first segment is always the root and is never matched as a wildcard, even if it
        // contains '*'.
        string root = DictionaryExtensions.RemakeFullPath(segments[0]);
        string[] remaining = segments.Skip(1).ToArray();
        foreach (string path in ExpandPathSegments(root, remaining, 0, cancellationToken)) {
            yield return path;
        }
    }

    /// <summary>
    /// Recurses one segment per level and combines candidates depth first. Example: with remaining
    /// segments Data, *, logs, index 0 appends Data as a static segment, index 1 lists Data's
    /// matching subfolders through GetDirectoryPaths, say a and b, index 2 appends logs to each,
    /// and index 3 equals the length, so the paths ending a\logs and b\logs are yielded in the
    /// order the find returned a and b.
    /// </summary>
    public static IEnumerable<string> ExpandPathSegments(string basePath, string[] segments, int index, CancellationToken cancellationToken) {
        if (cancellationToken.IsCancellationRequested) {
            yield break;
        }

        // This is the only place a path is yielded; static segments are not checked against the
        // disk, so a path ending in static segments is yielded as built.
        if (index == segments.Length) {
            yield return basePath;
            yield break;
        }

        string segment = segments[index];
        string[] candidates;
        if (segment.Contains('*')) {
            // 解析動態符號
            Regex? regex = StringCaches.MaskToRegex(segment);
            // ToArray reads the whole listing, so this level's find handle and any access grant
            // are released before deeper segments open theirs; a null regex makes every subfolder
            // a candidate.
            candidates = GetDirectoryPaths(basePath, regex is not null, regex, cancellationToken).ToArray();
        } else {
            // 解析靜態符號
            candidates = [$"{basePath}{Path.DirectorySeparatorChar}{segment}"];
        }

        foreach (string candidate in candidates) {
            foreach (string path in ExpandPathSegments(candidate, segments, index + 1, cancellationToken)) {
                yield return path;
            }
        }
    }
}
