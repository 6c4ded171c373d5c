using System.IO;
using System.Security.Cryptography;
using Mibetix.Common.Database.Entity;

/// <summary>
/// The duplicate finder's engine: finds the files of equal content under the chosen folders or
/// drives, and deletes the copies.
/// </summary>
public static class DuplicateFinder
{
    /// <summary>
    /// How much of a file's start its first hash reads.
    /// </summary>
    private const int PrimaryLength = 64 * 1024;

    /// <summary>
    /// The duplicates of the last scan, for the results window.
    /// </summary>
    public static List<ScanItem> LastResult { get; private set; } = [];

    /// <summary>
    /// The files under the roots that have a copy, grouped: only files of a shared size are read,
    /// a CRC-32 of their first 64 KiB sorts them, and only those still matching are hashed whole
    /// (SHA-256). Empty files, excluded ones and those that cannot be read are left out. In each
    /// group the first path is kept (unchecked), the others are checked.
    /// </summary>
    public static List<ScanItem> Find(IEnumerable<string> roots, CancellationToken token)
    {
        List<ExcludedEntity> exclusions;
        using (var options = new OptionsPage())
        {
            exclusions = options.GetAll();
        }

        // Roots may overlap: each file is taken once.
        var files = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        var enumeration = new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint };
        foreach (string root in roots.Where(Directory.Exists))
        {
            foreach (FileInfo file in new DirectoryInfo(root).EnumerateFiles("*", enumeration))
            {
                token.ThrowIfCancellationRequested();
                if (file.Length > 0 && !exclusions.Any(exclusion => ScanProcessor.IsExcluded(ScanDataEntity.CreateFile(0, file.FullName), exclusion)))
                {
                    files.TryAdd(file.FullName, file.Length);
                }
            }
        }

        var starts = new List<(string Path, long Size, uint Primary, int MediaType)>();
        foreach (var file in files.GroupBy(file => file.Value).Where(size => size.Count() > 1).SelectMany(size => size))
        {
            token.ThrowIfCancellationRequested();
            if (ReadStart(file.Key) is { } start)
            {
                starts.Add((file.Key, file.Value, start.Primary, start.MediaType));
            }
        }

        var stamps = new List<(string Path, FileStamp Stamp, int MediaType)>();
        foreach (var file in starts.GroupBy(file => (file.Size, file.Primary)).Where(match => match.Count() > 1).SelectMany(match => match))
        {
            token.ThrowIfCancellationRequested();
            if (HashWhole(file.Path) is ulong secondary)
            {
                stamps.Add((file.Path, new FileStamp(file.Size, file.Primary, secondary, file.MediaType != FileSignatures.None), file.MediaType));
            }
        }

        List<ScanItem> result = [];
        int group = 0;
        foreach (var equal in stamps.GroupBy(file => file.Stamp).Where(equal => equal.Count() > 1))
        {
            group++;
            result.AddRange(equal.OrderBy(file => file.Path, StringComparer.Ordinal).Select((file, index) => new ScanItem
            {
                IsChecked = index > 0,
                Element = file.Path,
                Size = file.Stamp.size,
                FormattedSize = SizeFormatter.Format(file.Stamp.size, 1),
                Group = group,
                MediaTypeId = file.MediaType
            }));
        }

        LastResult = result;
        return result;
    }

    /// <summary>
    /// Deletes the items' files and gives back the items whose file it deleted; a file already gone
    /// or that cannot be deleted is not among them.
    /// </summary>
    public static List<ScanItem> Delete(IEnumerable<ScanItem> items)
    {
        List<ScanItem> deleted = [];
        foreach (var item in items)
        {
            try
            {
                if (!File.Exists(item.Element)) continue;
                File.Delete(item.Element);
                deleted.Add(item);
            }
            catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
            {
            }
        }

        return deleted;
    }

    /// <summary>
    /// The CRC-32 of the file's first 64 KiB and the media family its header tells; null when it
    /// cannot be read.
    /// </summary>
    private static (uint Primary, int MediaType)? ReadStart(string path)
    {
        try
        {
            using var stream = File.OpenRead(path);
            var buffer = new byte[PrimaryLength];
            int length = stream.ReadAtLeast(buffer, buffer.Length, false);
            return (FileSignatures.Crc32(buffer.AsSpan(0, length)), FileSignatures.GetMediaType(buffer.AsSpan(0, length)));
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            return null;
        }
    }

    /// <summary>
    /// The first eight bytes of the SHA-256 of the whole file; null when it cannot be read.
    /// </summary>
    private static ulong? HashWhole(string path)
    {
        try
        {
            using var stream = File.OpenRead(path);
            return BitConverter.ToUInt64(SHA256.HashData(stream));
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            return null;
        }
    }
}
