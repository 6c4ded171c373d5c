using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Lists folders, entries and files through the native find API, and also expands wildcard paths.
/// Every scan reopens an unreadable folder once, after changing its access, and puts the saved
/// access back when done.
/// </summary>
public static partial class FileSearch
{
	internal static IEnumerable<string> EnumerateDirectories(string directoryPath, bool filterEnabled, Regex nameMatcher, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		if (!directoryPath.EndsWith(Path.DirectorySeparatorChar))
		{
			directoryPath += Path.DirectorySeparatorChar;
		}
		Win32Native.FindData data;
		var findHandle = NativeFind.First(directoryPath + StringLookup.Get(91633177), out data);
		// Access changes only when the first find fails and the check on the folder returns false.
		// A folder that is just missing or empty does not cause an access change.
		bool grantAccess = findHandle == -1 && !PathGuard.CanRead(directoryPath);
		// A non-null saved value means access was changed, and it is restored below, also when the
		// caller stops early or an exception is thrown.
		var savedAccess = grantAccess ? PathGuard.GrantRead(directoryPath) : null;
		if (grantAccess)
		{
			findHandle = NativeFind.First(directoryPath + StringLookup.Get(91633177), out data);
		}
		try
		{
			if (findHandle != -1)
			{
				do
				{
					if (cancelToken.IsCancellationRequested)
					{
						break;
					}
					// The two compared names are the entries the find call returns for the folder
					// itself and its parent. Leaving them in would make the scan recurse forever.
					if (data.FileName != StringLookup.Get(91633160) && data.FileName != StringLookup.Get(91627271))
					{
						string path = directoryPath + data.FileName;
						// Reparse points are skipped so that junctions and links are not followed,
						// which would count targets twice or loop. With the filter on and a null
						// matcher, nothing matches.
						if ((data.Attributes & FileAttributes.Directory) == FileAttributes.Directory && (data.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint && (!filterEnabled || nameMatcher != null && nameMatcher.IsMatch(data.FileName)))
						{
							yield return path;
						}
					}
				}
				while (NativeFind.Next(findHandle, out data));
			}
		}
		finally
		{
			if (findHandle != -1)
			{
				// The handle is closed once the loop ends, which includes a break on cancellation,
				// or once the enumerator is dropped early.
				NativeFind.Close(findHandle);
			}
			if (savedAccess is not null)
			{
				PathGuard.RestoreAccess(directoryPath, savedAccess);
			}
		}
	}

	/// <summary>
	/// Yields each subfolder before its contents (pre-order). Files are never yielded, and the
	/// pattern is reused unchanged at every depth of recursion.
	/// </summary>
	internal static IEnumerable<FileEntry> EnumerateDirectoryEntries(string directoryPath, string pattern, bool recurse, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		if (!directoryPath.EndsWith(Path.DirectorySeparatorChar))
		{
			directoryPath += Path.DirectorySeparatorChar;
		}
		Win32Native.FindData data;
		var findHandle = NativeFind.First(directoryPath + pattern, out data);
		bool grantAccess = findHandle == -1 && !PathGuard.CanRead(directoryPath);
		var savedAccess = grantAccess ? PathGuard.GrantRead(directoryPath) : null;
		if (grantAccess)
		{
			findHandle = NativeFind.First(directoryPath + pattern, out data);
		}
		try
		{
			if (findHandle != -1)
			{
				do
				{
					if (cancelToken.IsCancellationRequested)
					{
						break;
					}
					if (data.FileName != StringLookup.Get(91633160) && data.FileName != StringLookup.Get(91627271))
					{
						string subPath = directoryPath + data.FileName;
						if ((data.Attributes & FileAttributes.Directory) == FileAttributes.Directory && (data.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
						{
							yield return EntryFactory.CreateFileEntry(data, SystemObjectKind.Directory, subPath);
							if (recurse)
							{
								foreach (FileEntry entry in EnumerateDirectoryEntries(subPath, pattern, recurse, cancelToken))
								{
									yield return entry;
								}
							}
						}
					}
				}
				while (NativeFind.Next(findHandle, out data));
			}
		}
		finally
		{
			if (findHandle != -1)
			{
				NativeFind.Close(findHandle);
			}
			if (savedAccess is not null)
			{
				PathGuard.RestoreAccess(directoryPath, savedAccess);
			}
		}
	}

	internal static IEnumerable<FileEntry> EnumerateDirectoryEntries(string searchPath, bool recurse)
	{
		foreach (FileEntry entry in EnumerateDirectoryEntries(searchPath, StringLookup.Get(91633177), recurse, CancellationToken.None))
		{
			yield return entry;
		}
	}

	internal static IEnumerable<FileEntry> EnumerateEntries(string searchPath, string pattern, bool recurse)
	{
		foreach (FileEntry entry in EnumerateEntries(searchPath, pattern, recurse, false, CancellationToken.None))
		{
			yield return entry;
		}
	}

	internal static IEnumerable<FileEntry> EnumerateEntries(string searchPath, bool recurse)
	{
		foreach (FileEntry entry in EnumerateEntries(searchPath, StringLookup.Get(91633177), recurse, false, CancellationToken.None))
		{
			yield return entry;
		}
	}

	internal static IEnumerable<FileEntry> EnumerateDirectoryEntries(string searchPath, string pattern, bool recurse)
	{
		foreach (FileEntry entry in EnumerateDirectoryEntries(searchPath, pattern, recurse, CancellationToken.None))
		{
			yield return entry;
		}
	}

	/// <summary>
	/// Works like the filtered overload, except the pattern goes to the find call itself. A folder
	/// whose subfolders do not match the pattern is therefore not descended into and may be
	/// reported as empty.
	/// </summary>
	internal static IEnumerable<FileEntry> EnumerateEntries(string rootPath, string pattern, bool recurse, bool yieldDirectories, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		if (!rootPath.EndsWith(Path.DirectorySeparatorChar))
		{
			rootPath += Path.DirectorySeparatorChar;
		}
		Win32Native.FindData data;
		var findHandle = NativeFind.First(rootPath + pattern, out data);
		bool grantAccess = findHandle == -1 && !PathGuard.CanRead(rootPath);
		var savedAccess = grantAccess ? PathGuard.GrantRead(rootPath) : null;
		if (grantAccess)
		{
			findHandle = NativeFind.First(rootPath + pattern, out data);
		}
		var directoryEntry = EntryFactory.CreateFileEntry(data, SystemObjectKind.Directory, rootPath);
		try
		{
			if (findHandle != -1)
			{
				directoryEntry.SetIsEmpty(true);
				do
				{
					if (cancelToken.IsCancellationRequested)
					{
						break;
					}
					if (data.FileName != StringLookup.Get(91633160) && data.FileName != StringLookup.Get(91627271))
					{
						directoryEntry.SetIsEmpty(false);
						string path = rootPath + data.FileName;
						if ((data.Attributes & FileAttributes.Directory) == FileAttributes.Directory && (data.Attributes & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
						{
							if (recurse)
							{
								foreach (FileEntry entry in EnumerateEntries(path, pattern, recurse, yieldDirectories, cancelToken))
								{
									yield return entry;
								}
							}
						}
						else if ((data.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
						{
							yield return EntryFactory.CreateFileEntry(data, SystemObjectKind.File, path);
						}
					}
				}
				while (NativeFind.Next(findHandle, out data));
				if (!cancelToken.IsCancellationRequested && yieldDirectories && directoryEntry.IsEmpty())
				{
					yield return directoryEntry;
				}
			}
		}
		finally
		{
			if (findHandle != -1)
			{
				NativeFind.Close(findHandle);
			}
			if (savedAccess is not null)
			{
				PathGuard.RestoreAccess(rootPath, savedAccess);
			}
		}
	}

	/// <summary>
	/// Resolves segments from segmentIndex onward, one folder level per step. For example, base
	/// "C:", segments ["Users","*","Temp"] lists every folder under C:\Users and yields each
	/// C:\Users\&lt;x&gt;\Temp.
	/// </summary>
	internal static IEnumerable<string> ExpandGlob(string basePath, string[] segments, int segmentIndex, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		if (segmentIndex == segments.Length)
		{
			yield return basePath;
			yield break;
		}
		string segment = segments[segmentIndex];
		string[] matchedPaths;
		if (segment.Contains('*'))
		{
			// A segment equal to the match-all pattern skips building a regex, and every subfolder
			// is taken.
			bool filterEnabled = segment != StringLookup.Get(91633177);
			Regex nameMatcher = null;
			if (filterEnabled)
			{
				nameMatcher = StringCaches.MaskToRegex(segment);
			}
			// The results are collected into an array, so the find handle and any access change
			// for this level end before the deeper levels run.
			matchedPaths = EnumerateDirectories(basePath, filterEnabled, nameMatcher, cancelToken).ToArray();
		}
		else
		{
			// A literal segment is appended without checking that it exists. Paths that do not
			// exist are still yielded.
			matchedPaths = new string[] { $"{basePath}{Path.DirectorySeparatorChar}{segment}" };
		}
		for (int matchIndex = 0; matchIndex < matchedPaths.Length; matchIndex++)
		{
			foreach (string path in ExpandGlob(matchedPaths[matchIndex], segments, segmentIndex + 1, cancelToken))
			{
				yield return path;
			}
		}
	}

	internal static IEnumerable<string> ExpandGlob(string pattern, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		// A path without '*' is only normalised, not checked, and yielded as is.
		if (!pattern.Contains('*', StringComparison.OrdinalIgnoreCase))
		{
			yield return DictionaryExtensions.RemakeFullPath(pattern);
			yield break;
		}
		// The first part, such as a drive, becomes the base. The segments may contain empty
		// strings from doubled separators.
		string[] parts = pattern.Split(Path.DirectorySeparatorChar, StringSplitOptions.None);
		string basePath = DictionaryExtensions.RemakeFullPath(parts[0]);
		string[] segments = parts.Skip(1).ToArray();
		foreach (string path in ExpandGlob(basePath, segments, 0, cancelToken))
		{
			yield return path;
		}
	}
}
