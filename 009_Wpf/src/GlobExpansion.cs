using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

public static partial class GlobExpansion
{
	/// <summary>
	/// Pre-order walk: the node first, then what arn returns for it, then each child from arl in
	/// turn, recursively.
	/// </summary>
	internal static IEnumerable<TreeNode> EnumerateTree(TreeNode rootNode)
	{
		yield return rootNode;
		foreach (TreeNode node in ScanContexts.arn(rootNode))
		{
			yield return node;
		}
		foreach (TreeNode child in ScanContexts.arl(rootNode))
		{
			foreach (TreeNode node in EnumerateTree(child))
			{
				yield return node;
			}
		}
	}

	internal static IEnumerable<string> ExpandPaths(TreeNode sourceNode, CancellationToken cancelToken)
	{
		if (cancelToken.IsCancellationRequested)
		{
			yield break;
		}
		// A source path with no '*' is yielded unnormalised, unlike the FileSearch version.
		if (!sourceNode.cfw().Contains('*', StringComparison.OrdinalIgnoreCase))
		{
			yield return sourceNode.cfw();
			yield break;
		}
		string[] parts = sourceNode.cfw().Split(Path.DirectorySeparatorChar, StringSplitOptions.None);
		string basePath = AppPaths.cgo(parts[0]);
		string[] segments = parts.Skip(1).ToArray();
		foreach (string path in wa(sourceNode, basePath, segments, 0, cancelToken))
		{
			yield return path;
		}
	}
}
