public static class NodeWalkers {
    /// <summary>
    /// Yields bdm then dze, each only when non-null, and both even when they are the same.
    /// </summary>
    public static IEnumerable<Record> EnumerateLinked(Record record) {
        if (record.bdm() != null) {
            yield return record.bdm();
        }
        if (record.dze() != null) {
            yield return record.dze();
        }
    }

    /// <summary>
    /// Leaves out dze when NodeComparer.dzg matches it against bdm.
    /// </summary>
    public static IEnumerable<Record> EnumerateDistinctLinked(Record record) {
        if (record.bdm() != null) {
            yield return record.bdm();
        }
        if (record.dze() != null && !NodeComparer.dzg(record.dze(), record.bdm())) {
            yield return record.dze();
        }
    }
}
