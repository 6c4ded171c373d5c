public sealed class DefaultErrorException : LabeledItem
{
    /// <summary>
    /// Both texts come from fixed resource ids, so every instance carries the same label and
    /// message.
    /// </summary>
    public DefaultErrorException()
      : base(StringLookup.ala(91631282), StringLookup.ala(91630061))
    {
    }
}
