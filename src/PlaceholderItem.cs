/// <summary>
/// Adds no members to ArchiveEntryBase, so an instance carries only the base state.
/// </summary>
internal sealed class PlaceholderItem : ArchiveEntryBase
{
    public PlaceholderItem()
    {
    }

    public override IconCompressionType GetCompressionMode() => IconCompressionType.PNG;

    /// <summary>
    /// Writes the image at the given place in the stream.
    /// </summary>
    public override void Write(System.IO.Stream stream, int offset)
    {
        stream.Position = offset;
        Write(stream);
    }

    /// <summary>
    /// Writes the PNG's bytes, kept where DefaultPresenter keeps them, with the image data.
    /// </summary>
    public override void Write(System.IO.Stream stream) => stream.Write(ExtraData);
}
