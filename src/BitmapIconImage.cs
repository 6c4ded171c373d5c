using System.IO;

internal sealed class BitmapIconImage : ArchiveEntryBase
{
    public BitmapIconImage()
    {
    }

    public override IconCompressionType GetCompressionMode() => IconCompressionType.BMP;

    /// <summary>
    /// Writes the image at the given place in the stream.
    /// </summary>
    public override void Write(Stream stream, int offset)
    {
        stream.Position = offset;
        Write(stream);
    }

    /// <summary>
    /// Writes the DIB as DefaultPresenter does: header, palette, XOR mask, AND mask.
    /// </summary>
    public override void Write(Stream stream) => DefaultPresenter.WriteBitmap(stream, Archive, Entries, ExtraData, Comment);
}
