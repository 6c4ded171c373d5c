internal sealed class DefaultDescriptor : ArchiveEntryBase
{
    public DefaultDescriptor()
    {
    }
}
