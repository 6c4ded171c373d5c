/// <summary>
/// Adds no members to ArchiveEntryBase, so an instance carries only the base state.
/// </summary>
internal sealed class PlaceholderItem : ArchiveEntryBase
{
    public PlaceholderItem()
    {
    }
}
