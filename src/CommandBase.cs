using System.IO;
using System.Runtime.CompilerServices;
using Mibetix.Common.Drawing.Icon;

/// <summary>
/// The .ico file: a WordTriple (reserved 0, type 1, the image count), a StreamHeader for each image
/// (its byte count and its place in the file), then the images, each a DIB or a PNG.
/// </summary>
internal abstract class CommandBase
{
    /// <summary>
    /// Tells whether the stream holds an icon file here: reserved 0, type 1 and at least one image.
    /// The stream is put back where it was.
    /// </summary>
    public bool IsValid(Stream stream)
    {
        long position = stream.Position;
        try
        {
            WordTriple header = new WordTriple(stream);
            return header.Reserved == 0 && header.Type == 1 && header.Count > 0;
        }
        finally
        {
            stream.Position = position;
        }
    }

    /// <summary>
    /// Reads the icon file into one SingleIcon with every image, each kept as its bytes.
    /// </summary>
    public IconCollection Read(Stream stream)
    {
        long start = stream.Position;
        WordTriple header = new WordTriple(stream);
        StreamHeader[] entries = StreamStructs.Read<StreamHeader>(stream, header.Count);
        SingleIcon icon = new SingleIcon(string.Empty);
        foreach (StreamHeader entry in entries)
        {
            stream.Position = start + entry.imageOffset;
            byte[] bytes = new byte[entry.byteCount];
            stream.ReadExactly(bytes);
            icon.AddImage(new IconImage(entry, bytes));
        }
        return new IconCollection(icon);
    }

    /// <summary>
    /// Writes the collection's first icon as an icon file; the images follow the entries in order.
    /// </summary>
    public void Write(IconCollection icons, Stream stream)
    {
        SingleIcon icon = icons[0];
        WordTriple header = WordTriple.CreateIconHeader();
        header.Count = (ushort)icon.GetImageCount();
        header.Write(stream);
        uint place = (uint)(Unsafe.SizeOf<WordTriple>() + Unsafe.SizeOf<StreamHeader>() * icon.GetImageCount());
        foreach (IconImage image in icon)
        {
            StreamHeader entry = image.entry;
            entry.byteCount = (uint)image.Length;
            entry.imageOffset = place;
            entry.Write(stream);
            place += entry.byteCount;
        }
        foreach (IconImage image in icon)
        {
            image.Write(stream);
        }
    }
}
