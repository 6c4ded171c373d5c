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
}
