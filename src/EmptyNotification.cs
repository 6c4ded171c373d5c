/// <summary>
/// A labeled item whose label is empty and whose text comes from StringLookup.
/// </summary>
public sealed class EmptyNotification : LabeledItem
{
    public EmptyNotification() : base(string.Empty, StringLookup.Get(91629755))
    {
    }
}
