using Mibetix.Common.Database.Entity;
using Xunit;

/// <summary>
/// The duplicate finder's engine over files of a folder of each test's own, and the header
/// rules it rests on.
/// </summary>
public class DuplicateFinderTests
{
    /// <summary>
    /// A new folder with the files named, each of the content given.
    /// </summary>
    private static string NewFolder(params (string Name, byte[] Content)[] files)
    {
        string root = Directory.CreateDirectory(Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"))).FullName;
        foreach (var (name, content) in files)
        {
            string path = Path.Combine(root, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            File.WriteAllBytes(path, content);
        }

        return root;
    }

    private static byte[] Bytes(string text) => System.Text.Encoding.ASCII.GetBytes(text);

    [Fact]
    public void Scan_groups_the_files_of_equal_content_and_keeps_the_first()
    {
        using var folder = TestFolder.OwnDataFolder();
        string root = NewFolder(("b", Bytes("same")), ("a", Bytes("same")), ("c", Bytes("diff")), ("d", Bytes("longer")));

        var items = DuplicateFinder.Find([root], CancellationToken.None);

        Assert.Equal([(Path.Combine(root, "a"), false), (Path.Combine(root, "b"), true)], items.Select(item => (item.Element, item.IsChecked)));
        Assert.Single(items.Select(item => item.Group).Distinct());
        Assert.Same(items, DuplicateFinder.LastResult);
    }

    [Fact]
    public void Delete_removes_the_checked_copies_and_gives_them_back()
    {
        using var folder = TestFolder.OwnDataFolder();
        string root = NewFolder(("a", Bytes("same")), ("b", Bytes("same")), ("c", Bytes("same")));
        var items = DuplicateFinder.Find([root], CancellationToken.None);

        var deleted = DuplicateFinder.Delete(items.Where(item => item.IsChecked));

        Assert.Equal(items.Skip(1), deleted);
        Assert.Equal([Path.Combine(root, "a")], Directory.GetFiles(root));
    }

    [Fact]
    public void Overlapping_roots_take_each_file_once()
    {
        using var folder = TestFolder.OwnDataFolder();
        string root = NewFolder((Path.Combine("sub", "a"), Bytes("same")), ("b", Bytes("same")));

        var items = DuplicateFinder.Find([root, Path.Combine(root, "sub"), root], CancellationToken.None);

        Assert.Equal([Path.Combine(root, "b"), Path.Combine(root, "sub", "a")], items.Select(item => item.Element));
    }

    [Fact]
    public void Files_equal_in_their_first_64_KiB_only_are_no_copies()
    {
        using var folder = TestFolder.OwnDataFolder();
        byte[] first = new byte[70000];
        byte[] second = (byte[])first.Clone();
        second[^1] = 1;
        string root = NewFolder(("a", first), ("b", second));

        Assert.Empty(DuplicateFinder.Find([root], CancellationToken.None));
    }

    [Fact]
    public void A_missing_root_gives_nothing()
    {
        using var folder = TestFolder.OwnDataFolder();

        Assert.Empty(DuplicateFinder.Find([Path.Combine(TestFolder.Root, Guid.NewGuid().ToString("N"))], CancellationToken.None));
    }

    [Fact]
    public void An_excluded_folder_is_left_out()
    {
        using var folder = TestFolder.OwnDataFolder();
        string root = NewFolder((Path.Combine("skip", "a"), Bytes("same")), ("b", Bytes("same")), ("c", Bytes("same")));
        using (var options = new OptionsPage())
        {
            options.AddOrUpdate([ExcludedEntity.CreateDirectory(Path.Combine(root, "skip"))]);
        }

        var items = DuplicateFinder.Find([root], CancellationToken.None);

        Assert.Equal([Path.Combine(root, "b"), Path.Combine(root, "c")], items.Select(item => item.Element));
    }

    [Fact]
    public void A_file_gone_before_Delete_is_not_given_back()
    {
        using var folder = TestFolder.OwnDataFolder();
        string root = NewFolder(("a", Bytes("same")), ("b", Bytes("same")));
        var items = DuplicateFinder.Find([root], CancellationToken.None);
        File.Delete(items[1].Element);

        Assert.Empty(DuplicateFinder.Delete([items[1]]));
    }

    [Fact]
    public void Crc32_is_the_standard_one()
    {
        Assert.Equal(0xCBF43926u, FileSignatures.Crc32(Bytes("123456789")));
    }

    [Fact]
    public void Both_RAR_headers_are_archives_and_the_seventh_byte_tells_them()
    {
        Assert.Equal(FileSignatures.Archives, FileSignatures.GetMediaType([82, 97, 114, 33, 26, 7, 0, 5]));
        Assert.Equal(FileSignatures.Archives, FileSignatures.GetMediaType([82, 97, 114, 33, 26, 7, 1, 0]));
        Assert.Equal(FileSignatures.None, FileSignatures.GetMediaType([82, 97, 114, 33, 26, 7, 2, 0]));
        Assert.Equal(FileSignatures.None, FileSignatures.GetMediaType([82, 97, 114, 33, 26, 7, 1, 5]));
    }
}
