/*
 * Keeps a fixed set built from four paths, each a looked-up folder joined with the same looked-up
 * name, compared ordinally and ignoring case.
 */
using System;
using System.Collections.Generic;
using System.IO;

public static class PathExclusions
{
	private static readonly HashSet<string> excludedPaths = new HashSet<string>(new ReadOnlyArray<string>(new string[4]
	{
		Path.Combine(ResourceLookup.GetString(-107548477), ResourceLookup.GetString(-107548404)),
		Path.Combine(ResourceLookup.GetString(-107548359), ResourceLookup.GetString(-107548404)),
		Path.Combine(ResourceLookup.GetString(-107548342), ResourceLookup.GetString(-107548404)),
		Path.Combine(ResourceLookup.GetString(-107548265), ResourceLookup.GetString(-107548404))
	}), StringComparer.OrdinalIgnoreCase);
}
