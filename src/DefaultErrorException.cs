/// <summary>
/// Builds a LabeledItem from two fixed strings fetched by numeric key.
/// </summary>
public sealed class DefaultErrorException : LabeledItem
{
    public DefaultErrorException()
      : base(StringLookup.Get(91631282), StringLookup.Get(91630061))
    {
    }
}
