/*
 * Five process-wide string-to-string caches, _cpus, _mobos, _diskmodels, _diskserials and
 * _fallback. Each one is a concurrent dictionary that several threads can use at once.
 */
using System;
using System.Collections.Concurrent;

public static partial class StringCaches
{
    /// <summary>
    /// Keys compare ordinally and ignore case, so "ABC" and "abc" reach the same entry.
    /// </summary>
    private static readonly ConcurrentDictionary<string, string> _cpus = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> _mobos = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> _diskmodels = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> _diskserials = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> _fallback = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
}
