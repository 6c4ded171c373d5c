public sealed record NodeComparer
{
    /// <summary>
    /// The constructor is private, so instances come only from inside this record or from
    /// with-expressions.
    /// </summary>
    private NodeComparer(Record first, Record second)
    {
        First = first;
        Second = second;
    }

    public Record First { get; init; }
    public Record Second { get; init; }

    /// <summary>
    /// Whether the two stand for the same key or value: hive, view, key path and value name, the
    /// names compared as the registry does, ignoring case.
    /// </summary>
    public static bool AreSame(Record first, Record second) =>
        first is not null && second is not null && first.Hive == second.Hive && first.View == second.View &&
        string.Equals(first.GetKeyPath(), second.GetKeyPath(), StringComparison.OrdinalIgnoreCase) && string.Equals(first.Name, second.Name, StringComparison.OrdinalIgnoreCase);
}
