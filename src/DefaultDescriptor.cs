/// <summary>
/// Descriptor whose base gets an empty string and a StringLookup value.
/// </summary>
public sealed class DefaultDescriptor : NamedBase
{
    public DefaultDescriptor() : base(string.Empty, StringLookup.Get(1634405667)) { }
}
