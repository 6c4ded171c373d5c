using System.IO;

internal abstract class ArchiveEntryBase
{
    #region Fields

    /// <summary>
    /// Entries, ExtraData and Comment start as empty arrays, never null; Archive has no initial
    /// value.
    /// </summary>
    protected BitmapInfoHeader Archive;
    protected PackedColor[] Entries = Array.Empty<PackedColor>();
    protected byte[] ExtraData = Array.Empty<byte>();
    protected byte[] Comment = Array.Empty<byte>();

    #endregion

    #region Constructor(s)

    protected ArchiveEntryBase() { }

    #endregion

    #region Abstract methods

    public abstract IconCompressionType GetCompressionMode();

    /// <summary>
    /// The overload with an offset lets a writer place the entry at a given stream position.
    /// </summary>
    public abstract void Write(Stream stream, int offset);

    public abstract void Write(Stream stream);

    #endregion
}
