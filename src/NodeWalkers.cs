public static class NodeWalkers {
    /// <summary>
    /// Yields GetContainingKey then GetParentKey, each only when non-null, and both even when they
    /// are the same.
    /// </summary>
    public static IEnumerable<Record> EnumerateLinked(Record record) {
        if (record.GetContainingKey() != null) {
            yield return record.GetContainingKey();
        }
        if (record.GetParentKey() != null) {
            yield return record.GetParentKey();
        }
    }

    /// <summary>
    /// Leaves out GetParentKey when NodeComparer.AreSame matches it against GetContainingKey.
    /// </summary>
    public static IEnumerable<Record> EnumerateDistinctLinked(Record record) {
        if (record.GetContainingKey() != null) {
            yield return record.GetContainingKey();
        }
        if (record.GetParentKey() != null && !NodeComparer.AreSame(record.GetParentKey(), record.GetContainingKey())) {
            yield return record.GetParentKey();
        }
    }
}
