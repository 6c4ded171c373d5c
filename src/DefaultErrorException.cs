public sealed class DefaultErrorException : LabeledItem
{
    /// <summary>
    /// Both texts come from fixed resource ids, so every instance carries the same label and
    /// message.
    /// </summary>
    public DefaultErrorException()
      : base(ResourceStrings.GetString(91631282), ResourceStrings.GetString(91630061))
    {
    }
}
