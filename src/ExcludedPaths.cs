/*
 * Holds a fixed set of four paths, each built by joining a looked-up root with the same looked-up
 * suffix. The set compares by ordinal and ignores case, so differently cased spellings of a path
 * count as the same entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

public static class ExcludedPaths
{
    private static readonly HashSet<string> paths = new(new ReadOnlyArray<string>(new string[] { Path.Combine(ResourceLookup.GetString(2041932379),ResourceLookup.GetString(2041932686)),Path.Combine(ResourceLookup.GetString(2041932705),ResourceLookup.GetString(2041932686)),Path.Combine(ResourceLookup.GetString(2041932756),ResourceLookup.GetString(2041932686)),Path.Combine(ResourceLookup.GetString(2041932551),ResourceLookup.GetString(2041932686)) }),StringComparer.OrdinalIgnoreCase);
}
