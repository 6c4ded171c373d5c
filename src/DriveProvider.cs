using System.IO;
using System.Management;

/// <summary>
/// The drive the drive analyzer looks at, its health, what takes its space, and the deletion of a
/// row's file or folder.
/// </summary>
public static class DriveProvider
{
    private const string StorageScope = @"root\Microsoft\Windows\Storage";

    /// <summary>
    /// Everything in a folder, hidden and system entries too, skipping what cannot be read.
    /// </summary>
    private static readonly System.IO.EnumerationOptions AllEntries = new() { IgnoreInaccessible = true, AttributesToSkip = 0 };

    /// <summary>
    /// The drive whose root holds the path the command line names (/ExtraText=path, as the
    /// Explorer drive menu passes it), when it is ready; else the system drive.
    /// </summary>
    public static DriveInfo GetSelectedDrive()
    {
        string path = CleanerSettings.GetExtraText();
        if (path.Length > 0)
        {
            var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
            if (drive.IsReady) return drive;
        }

        return new DriveInfo(Path.GetPathRoot(Environment.SystemDirectory));
    }

    /// <summary>
    /// The health of the physical disk that holds the selected drive: its partition with the
    /// drive's letter gives the disk number, that disk its health status (0 healthy, 1 warning,
    /// 2 unhealthy). Unknown for any other status, no such partition or disk, or no answer.
    /// </summary>
    public static HealthLevel GetHealth()
    {
        try
        {
            char letter = GetSelectedDrive().Name[0];
            using var partitions = new ManagementObjectSearcher(StorageScope, $"SELECT DiskNumber FROM MSFT_Partition WHERE DriveLetter = '{letter}'");
            foreach (ManagementBaseObject partition in partitions.Get())
            {
                using var disks = new ManagementObjectSearcher(StorageScope, $"SELECT HealthStatus FROM MSFT_PhysicalDisk WHERE DeviceId = '{Convert.ToUInt32(partition["DiskNumber"])}'");
                foreach (ManagementBaseObject disk in disks.Get())
                {
                    return Convert.ToInt32(disk["HealthStatus"]) switch
                    {
                        0 => HealthLevel.Good,
                        1 => HealthLevel.Warning,
                        2 => HealthLevel.Failure,
                        _ => HealthLevel.Unknown
                    };
                }
            }
        }
        catch (Exception exception) when (exception is ManagementException or PlatformNotSupportedException)
        {
        }

        return HealthLevel.Unknown;
    }

    /// <summary>
    /// Walks the folders beneath the root (reparse points are not followed, what cannot be read is
    /// skipped): each folder with the size of all files beneath it, each file, and each extension
    /// (in lower case; none is empty) with the size of its files, every list largest first. A missing
    /// root gives empty lists, and so does a walk the token stops.
    /// </summary>
    public static (List<DiskEntry> Directories, List<DiskEntry> Files, List<DiskEntry> Extensions) Analyze(string root, CancellationToken token)
    {
        var directories = new List<DiskEntry>();
        var files = new List<DiskEntry>();
        var extensions = new Dictionary<string, long>();
        if (Directory.Exists(root))
        {
            Walk(new DirectoryInfo(root), directories, files, extensions, token);
        }

        if (token.IsCancellationRequested)
        {
            return ([], [], []);
        }

        return (Largest(directories), Largest(files), Largest(extensions.Select(extension => new DiskEntry(extension.Key, extension.Value))));
    }

    /// <summary>
    /// Deletes the file, or the folder with all it holds. False when the path is gone or cannot be
    /// deleted.
    /// </summary>
    public static bool Delete(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
                return true;
            }

            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
                return true;
            }
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
        }

        return false;
    }

    /// <summary>
    /// Adds the folder's files and subfolders to the lists and gives the size of all files beneath
    /// it. The folders beneath the root are listed, not the root itself.
    /// </summary>
    private static long Walk(DirectoryInfo folder, List<DiskEntry> directories, List<DiskEntry> files, Dictionary<string, long> extensions, CancellationToken token)
    {
        long size = 0;
        try
        {
            foreach (FileSystemInfo entry in folder.EnumerateFileSystemInfos("*", AllEntries))
            {
                if (token.IsCancellationRequested) break;
                if (entry is FileInfo file)
                {
                    string extension = file.Extension.ToLowerInvariant();
                    files.Add(new DiskEntry(file.FullName, file.Length));
                    extensions[extension] = extensions.GetValueOrDefault(extension) + file.Length;
                    size += file.Length;
                }
                else if (!entry.Attributes.HasFlag(FileAttributes.ReparsePoint))
                {
                    long folderSize = Walk((DirectoryInfo)entry, directories, files, extensions, token);
                    directories.Add(new DiskEntry(entry.FullName, folderSize));
                    size += folderSize;
                }
            }
        }
        catch (IOException)
        {
            // A folder removed while the drive is walked counts with what was read of it.
        }

        return size;
    }

    private static List<DiskEntry> Largest(IEnumerable<DiskEntry> entries) => entries.OrderByDescending(entry => entry.Size).ToList();
}
