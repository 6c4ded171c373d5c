/// <summary>
/// A row of the drive analyzer: a folder or a file by its full path, or an extension, with the
/// size it takes.
/// </summary>
public sealed class DiskEntry
{
    public DiskEntry(string element, long size)
    {
        Element = element;
        Size = size;
        FormattedSize = SizeFormatter.Format(size, 1);
    }

    public string Element { get; }

    public long Size { get; }

    public string FormattedSize { get; }
}
