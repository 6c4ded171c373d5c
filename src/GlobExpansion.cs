using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

public static partial class GlobExpansion
{
	/// <summary>
	/// Pre-order walk: the node first, then what GetValues returns for it, then each child from GetSubKeys in
	/// turn, recursively.
	/// </summary>
	internal static IEnumerable<Record> EnumerateTree(Record rootNode)
	{
		yield return rootNode;
		foreach (Record node in ScanContexts.GetValues(rootNode))
		{
			yield return node;
		}
		foreach (Record child in ScanContexts.GetSubKeys(rootNode))
		{
			foreach (Record node in EnumerateTree(child))
			{
				yield return node;
			}
		}
	}

	internal static IEnumerable<string> ExpandPaths(Record sourceNode, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		// A source path with no '*' is yielded unnormalised, unlike the FileSearch version.
		if (!sourceNode.GetKeyPath().Contains('*', StringComparison.OrdinalIgnoreCase))
		{
			yield return sourceNode.GetKeyPath();
			yield break;
		}
		string[] parts = sourceNode.GetKeyPath().Split(Path.DirectorySeparatorChar, StringSplitOptions.None);
		// The first segment is a key name under the hive, not a file path, so it is not made full.
		string basePath = parts[0];
		string[] segments = parts.Skip(1).ToArray();
		foreach (string path in ExpandPathSegments(sourceNode, basePath, segments, 0, cancelToken))
		{
			yield return path;
		}
	}

	/// <summary>
	/// The registry twin of FileSearch.ExpandPathSegments: depth-first over segments from index, a
	/// '*' segment matched against the subkey names of basePath in the source's hive and view, a
	/// plain segment joined without checking that the key exists.
	/// </summary>
	internal static IEnumerable<string> ExpandPathSegments(Record source, string basePath, string[] segments, int index, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		if (index == segments.Length)
		{
			yield return basePath;
			yield break;
		}
		string segment = segments[index];
		string[] candidates;
		if (segment.Contains('*'))
		{
			var regex = StringCaches.MaskToRegex(segment);
			candidates = ScanContexts.GetSubKeys(Record.CreateRegistryKey(source.Hive, basePath, source.View))
				.Select(child => child.GetKeyPath())
				.Where(path => regex is null || regex.IsMatch(path[(basePath.Length + 1)..]))
				.ToArray();
		}
		else
		{
			candidates = [$"{basePath}\\{segment}"];
		}
		foreach (string candidate in candidates)
		{
			foreach (string path in ExpandPathSegments(source, candidate, segments, index + 1, cancelToken))
			{
				yield return path;
			}
		}
	}
}
