using System.Collections.Concurrent;

/// <summary>
/// Every cache compares keys with OrdinalIgnoreCase, so keys differing only by case share one
/// entry.
/// </summary>
public static class EntryAndDriverCaches
{
    private static readonly ConcurrentDictionary<string, string> entryByIdCache = new(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> entryByPatternCache = new(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> safeModeEntriesCache = new(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> driverByIdCache = new(StringComparer.OrdinalIgnoreCase);
    private static readonly ConcurrentDictionary<string, string> driverByPathCache = new(StringComparer.OrdinalIgnoreCase);
}
