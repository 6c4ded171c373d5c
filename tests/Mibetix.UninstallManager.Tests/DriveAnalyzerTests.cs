using Xunit;

/// <summary>
/// The drive analyzer's drive, its walk, its health and its deletion, on trees of temporary files.
/// </summary>
public class DriveAnalyzerTests
{
    private static string NewTree() => Directory.CreateTempSubdirectory("drive-analyzer-").FullName;

    private static void Write(string path, int bytes)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllBytes(path, new byte[bytes]);
    }

    [Fact]
    public void Analyze_totals_each_folder_with_all_beneath_it_and_each_extension_across_case()
    {
        string root = NewTree();
        Write(Path.Combine(root, "top.dat"), 5);
        Write(Path.Combine(root, "a", "x.TXT"), 10);
        Write(Path.Combine(root, "a", "y.txt"), 20);
        Write(Path.Combine(root, "a", "none"), 7);
        Write(Path.Combine(root, "a", "b", "z.bin"), 100);
        Directory.CreateDirectory(Path.Combine(root, "empty"));

        var (directories, files, extensions) = DriveProvider.Analyze(root, CancellationToken.None);

        Assert.Equal([(Path.Combine(root, "a"), 137L), (Path.Combine(root, "a", "b"), 100L), (Path.Combine(root, "empty"), 0L)],
            directories.Select(entry => (entry.Element, entry.Size)));
        Assert.Equal([100L, 20, 10, 7, 5], files.Select(entry => entry.Size));
        Assert.Equal(Path.Combine(root, "a", "b", "z.bin"), files[0].Element);
        Assert.Equal([(".bin", 100L), (".txt", 30L), ("", 7L), (".dat", 5L)], extensions.Select(entry => (entry.Element, entry.Size)));
    }

    [Fact]
    public void Analyze_gives_empty_lists_for_a_missing_root_or_a_cancelled_walk()
    {
        string root = NewTree();
        Write(Path.Combine(root, "a", "file.txt"), 3);

        var missing = DriveProvider.Analyze(Path.Combine(root, "gone"), CancellationToken.None);
        var cancelled = DriveProvider.Analyze(root, new CancellationToken(true));

        Assert.All(new[] { missing.Directories, missing.Files, missing.Extensions, cancelled.Directories, cancelled.Files, cancelled.Extensions }, Assert.Empty);
    }

    [Fact]
    public void The_selected_drive_is_the_one_whose_root_holds_the_path_of_the_command_line()
    {
        string root = NewTree();
        CleanerSettings.ReadCommandLine(["/ExtraText=" + root]);

        var drive = DriveProvider.GetSelectedDrive();

        Assert.Equal(Path.GetPathRoot(root), drive.RootDirectory.FullName);
        CleanerSettings.ReadCommandLine(["/ExtraText="]);
    }

    [Fact]
    public void Health_is_unknown_where_the_storage_management_cannot_answer()
    {
        CleanerSettings.ReadCommandLine(["/ExtraText=" + Path.GetTempPath()]);

        Assert.Equal(HealthLevel.Unknown, DriveProvider.GetHealth());
        CleanerSettings.ReadCommandLine(["/ExtraText="]);
    }

    [Fact]
    public void Delete_removes_a_file_and_a_folder_with_its_contents()
    {
        string root = NewTree();
        string file = Path.Combine(root, "file.bin");
        string folder = Path.Combine(root, "folder");
        Write(file, 1);
        Write(Path.Combine(folder, "inner", "deep.bin"), 1);

        Assert.True(DriveProvider.Delete(file));
        Assert.True(DriveProvider.Delete(folder));
        Assert.False(File.Exists(file));
        Assert.False(Directory.Exists(folder));
    }

    [Fact]
    public void Delete_reports_a_path_already_gone_as_failed()
    {
        Assert.False(DriveProvider.Delete(Path.Combine(NewTree(), "gone")));
    }
}
