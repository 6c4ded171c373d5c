/*
 * Five static string-to-string dictionaries that compare keys ordinally and ignore case, so keys
 * that differ only in letter case, such as "Path" and "PATH", refer to the same entry. Each
 * dictionary is created once for the process and is shared by every caller.
 */
using System;
using System.Collections.Concurrent;
using Mibetix.Common.Database.Entity;

public static class CaseInsensitiveCaches
{
	private static readonly ConcurrentDictionary<string, string> nameCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	private static readonly ConcurrentDictionary<string, string> pathCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	private static readonly ConcurrentDictionary<string, string> keyCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	private static readonly ConcurrentDictionary<string, string> valueCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	private static readonly ConcurrentDictionary<string, string> displayCache = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
}
